using UnityEngine;

/// <summary>
/// MonoBehaviour exposing two static parameterless speaker and microphone hooks returning nothing.
/// </summary>
public class iPhoneSpeaker : MonoBehaviour {
	public static void ForceToSpeaker() {
	}
	
	public static void RequestMicrophonePermission()
	{
	}
}
