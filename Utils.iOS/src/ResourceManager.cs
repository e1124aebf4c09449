/*
 * Static holder of a scale value and a string-keyed UIImage dictionary.
 */
using System;
using System.Collections.Generic;
using UIKit;

namespace Utils
{
	public static class ResourceManager
	{
		private static nfloat _scale;
		private static Dictionary<string, UIImage> resources;
	}
}
