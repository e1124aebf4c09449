/*
 * File, console and stack helpers behind IInternalLog. Log files are opened, read and checked
 * through System.IO, with the app's base directory as the log folder. Analytics events are only
 * written to the console.
 */
using System.IO;
using Foundation;
namespace Utils
{
	public class InternalLog : IInternalLog
	{
		public InternalLog()
		{
		}

		public void CloseStreamWriter(StreamWriter stream)
		{
			stream.Dispose();
		}
		/// <summary>
		/// The log files lie in the app's own folder.
		/// </summary>
		public string LogPath => Calendar.Standard.Helpers.Directories.Base;
		/// <summary>
		/// The console line, as the device log shows it.
		/// </summary>
		public void WriteLine(object line)
		{
			System.Console.WriteLine(line);
		}

		public bool FileExists(string fileName) => File.Exists(fileName);

		public void Analytics(string name, System.Collections.Generic.Dictionary<string, string> values = null)
		{
			// Joining the dictionary prints each pair as "[key, value]", separated by commas.
			WriteLine(values == null ? $"Analytics: {name}" : $"Analytics: {name} {string.Join(", ", values)}");
		}

		public int GetHandleCount() => System.Diagnostics.Process.GetCurrentProcess().HandleCount;

		public string FileReadAllText(string filename) => File.ReadAllText(filename);

		public StreamWriter GetStreamWriter(string filename, bool append) => new StreamWriter(filename, append);

		/// <summary>
		/// "Type.Method(arg, arg)" of the frame startingFrame levels above the caller.
		/// </summary>
		public string GetCallingMethodInfo(int startingFrame, params object[] args)
		{
			// Frame 0 is this method, so +1 starts at its caller. Through the overload below, 2 +
			// 1 = 3 skips both overloads and the method that called them, naming that method's
			// caller. A missing frame yields ".()" with the args.
			var method = new System.Diagnostics.StackTrace().GetFrame(startingFrame + 1)?.GetMethod();
			return $"{method?.DeclaringType?.Name}.{method?.Name}({string.Join(", ", args)})";
		}

		public string GetCallingMethodInfo(params object[] args) => GetCallingMethodInfo(2, args);
	}
}
