/// <summary>
/// Holds two short protocol codes for table entry and voice.
/// </summary>
public class VoiceChatProtecalCode
{
	public const short ENTER_TABLE = 10000;
	public const short CHAT_VOICE = 10001;
}
