using System.IO;

namespace Utils.iOS
{
	/// <summary>
	/// Writes app files, making the folder first when it is missing.
	/// </summary>
	public class FS
	{
		public void Save (string path, string text)
		{
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			System.IO.File.WriteAllText (path, text);
		}
	}
}
