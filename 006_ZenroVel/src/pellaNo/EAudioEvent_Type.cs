/*
 * Audio event key whose only member, AudioComplete, is pinned to 600.
 */
namespace pellaNo
{
	public enum EAudioEvent_Type
	{
		AudioComplete = 600
	};
}
