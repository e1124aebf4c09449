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
		}
		public string LogPath { get; }
		public void WriteLine(object line)
		{
		}
	}
}
