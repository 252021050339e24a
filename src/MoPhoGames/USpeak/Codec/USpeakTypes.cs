/// <summary>
/// Declares voice settings enums for band, send behavior and speaker side. Also declares a codec
/// interface that turns short[] samples into bytes and back for a band mode, plus handler and
/// talk-controller interfaces.
/// </summary>
public enum BandMode {
	Narrow = 0,
	Wide = 1,
}

public enum SendBehavior {
	Constant = 0,
	RecordThenSend = 1,
}

public enum SpeakerMode {
	Local = 0,
	Remote = 1,
}

namespace MoPhoGames.USpeak.Codec {
	public interface ICodec {
		byte[] Encode(short[] data, BandMode bandMode);
		short[] Decode(byte[] data, BandMode bandMode);
	}
}

namespace MoPhoGames.USpeak.Interface {
	public interface ISpeakDataHandler {
		void OneVoicePlayer(MsgChatVoiceData data);
	}

	public interface ISpeechDataHandler {
		void USpeakOnSerializeAudio(byte[] data, float timeLength);
		void USpeakInitializeSettings(int data);
	}

	public interface IUSpeakTalkController {
		void OnInspectorGUI();
		bool ShouldSend();
		float getTimeLength();
	}
}
