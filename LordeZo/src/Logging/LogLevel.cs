/*
 * Names the two log levels, with Info first so that it is the default value 0.
 */
namespace LordeZo.Logging
{
	public enum LogLevel
	{
		Info,
		Debug
	}
}
