/*
 * Describes time-zone lookups: one zone by id, display-name formatting, and a list of models whose
 * type is TimeZoneModel or a subclass such as TimeZoneSelectedModel.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using LordeZo.Models;

namespace LordeZo.Helpers.TimeZone
{
	public interface ITimeZoneHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		TimeZoneInfo GetTimeZone(string timeZoneId);

		[MethodImpl(MethodImplOptions.NoInlining)]
		string FormatDisplayName(string title);

		[MethodImpl(MethodImplOptions.NoInlining)]
		List<T> GetTimeZoneModels<T>() where T : TimeZoneModel;
	}
}
