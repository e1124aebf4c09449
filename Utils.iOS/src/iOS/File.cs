namespace Utils.iOS
{
	/// <summary>
	/// File removal that does nothing when the file is not there.
	/// </summary>
	public static class File
	{
		public static void SafeRemove (string path)
		{
			if (System.IO.File.Exists (path))
				System.IO.File.Delete (path);
		}
	}
}
