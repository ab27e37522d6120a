// Stands in for the Unity engine's audio mixer assets (namespace UnityEngine.Audio). There is no
// audio output here: a group is only a name a source is routed to, and a snapshot transition does
// nothing.
namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }

    public class AudioMixerSnapshot : Object
    {
        public void TransitionTo(float timeToReach)
        {
        }
    }
}
