namespace Utils
{
	/// <summary>
	/// The IErrorHelper that Register binds.
	/// </summary>
	public class Ask1MatchDotComHelper : IErrorHelper
	{
	}
}
