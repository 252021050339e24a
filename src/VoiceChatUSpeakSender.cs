/*
 * Receives encoded audio from USpeak and forwards it through the VoiceChat on the same GameObject;
 * clips under one second, such as 0.8, are dropped.
 */
using UnityEngine;
using MoPhoGames.USpeak.Interface;
using MoPhoGames.USpeak;
using MoPhoGames.USpeak.Core;
using com.priravo.game;

public class VoiceChatUSpeakSender : MonoBehaviour,ISpeechDataHandler
{
	private VoiceChat vchat;
	// Use this for initialization
	void Start ()
	{
	 vchat = this.gameObject.GetComponent<VoiceChat>();
	}
	public void USpeakOnSerializeAudio(byte[] data, float timeLength)
	{
		CPDebug.Log (data.Length+"");
		if (timeLength < 1.0f)
		{
			return;
		}
		vchat.sendVoice(data,timeLength);
	}

	public void USpeakInitializeSettings(int data)
	{
		USpeaker.Get(this).InitializeSettings(data);
	}

}
