/*
 * Describes file storage by name: saving string content, reading it back as a string, and checking
 * whether a file exists.
 */
using System.Runtime.CompilerServices;

namespace LordeZo.Interfaces
{
	public interface IFileHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		void SaveFile(string fileName, string content);

		[MethodImpl(MethodImplOptions.NoInlining)]
		string ReadFile(string fileName);

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool FileExists(string fileName);
	}
}
