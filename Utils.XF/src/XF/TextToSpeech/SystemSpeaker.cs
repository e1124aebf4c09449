namespace Utils.XF.TextToSpeech
{
	/// <summary>
	/// Speaks text with the system voice; one instance is registered at start-up.
	/// </summary>
	public class SystemSpeaker
	{
	}
}
