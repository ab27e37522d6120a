// Stands in for the Unity engine's animation: AnimationCurve evaluates its keys (Hermite, as the
// engine does); Animator holds its parameters and the state last played (no controller runs, so
// state machine behaviours are not called by it); Animation holds the animation it plays.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        float m_Time;
        float m_Value;
        /// <summary>
        /// The tangents are internal fields here, while Unity's Keyframe exposes inTangent and
        /// outTangent as public properties, so callers can set them only through the four-argument
        /// constructor.
        /// </summary>
        internal float m_InTangent;
        internal float m_OutTangent;

        public Keyframe(float time, float value)
        {
            m_Time = time;
            m_Value = value;
            m_InTangent = 0f;
            m_OutTangent = 0f;
        }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            m_Time = time;
            m_Value = value;
            m_InTangent = inTangent;
            m_OutTangent = outTangent;
        }

        public float time { get { return m_Time; } set { m_Time = value; } }
        public float value { get { return m_Value; } set { m_Value = value; } }
    }

    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] List<Keyframe> m_Keys = new List<Keyframe>();

        public AnimationCurve()
        {
        }

        public AnimationCurve(params Keyframe[] keys)
        {
            m_Keys.AddRange(keys);
            Sort();
        }

        public int length { get { return m_Keys.Count; } }

        public Keyframe this[int index] { get { return m_Keys[index]; } }

        void Sort()
        {
            m_Keys.Sort((a, b) => a.time.CompareTo(b.time));
        }

        public float Evaluate(float time)
        {
            int n = m_Keys.Count;
            if (n == 0)
                return 0f;
            if (n == 1 || time <= m_Keys[0].time)
                return m_Keys[0].value;
            if (time >= m_Keys[n - 1].time)
                return m_Keys[n - 1].value;
            int i = 1;
            while (m_Keys[i].time < time)
                i++;
            Keyframe k0 = m_Keys[i - 1], k1 = m_Keys[i];
            float dt = k1.time - k0.time;
            if (dt <= 0f)
                return k1.value;
            float t = (time - k0.time) / dt;
            if (float.IsInfinity(k0.m_OutTangent) || float.IsInfinity(k1.m_InTangent))
                return k0.value;
            float t2 = t * t, t3 = t2 * t;
            float h00 = 2f * t3 - 3f * t2 + 1f, h10 = t3 - 2f * t2 + t, h01 = -2f * t3 + 3f * t2, h11 = t3 - t2;
            return h00 * k0.value + h10 * dt * k0.m_OutTangent + h01 * k1.value + h11 * dt * k1.m_InTangent;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float slope = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, slope), new Keyframe(timeEnd, valueEnd, slope, 0f));
        }

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
        }
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public enum AnimatorControllerParameterType
    {
        Float = 1,
        Int = 3,
        Bool = 4,
        Trigger = 9
    }

    public sealed class AnimatorControllerParameter
    {
        public string name { get; set; }
        public AnimatorControllerParameterType type { get; set; }
    }

    public struct AnimatorStateInfo
    {
        internal int hash;
        internal float normalized;

        public bool IsName(string name)
        {
            return Animator.StringToHash(name) == hash || Animator.StringToHash("Base Layer." + name) == hash;
        }

        public float normalizedTime { get { return normalized; } }
    }

    public struct AnimatorClipInfo
    {
        internal AnimationClip animationClip;

        public AnimationClip clip { get { return animationClip; } }
    }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, AnimatorControllerParameter> parameterInfo = new Dictionary<string, AnimatorControllerParameter>();
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        int stateHash;
        // The game time the current state started at: its normalized time runs with game time, as
        // if each state's clip were one second long (no clips are read).
        float stateStartTime;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        /// <summary>
        /// Internal in this stub, while Unity's Animator.StringToHash is public.
        /// </summary>
        internal static int StringToHash(string name)
        {
            // FNV-1a over the characters: stable across runs
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name ?? "")
                    h = (h ^ c) * 16777619;
                return h;
            }
        }

        public AnimatorControllerParameter[] parameters
        {
            get { return new List<AnimatorControllerParameter>(parameterInfo.Values).ToArray(); }
        }

        void Set(string name, object value, AnimatorControllerParameterType type)
        {
            if (!parameterInfo.ContainsKey(name))
            {
                AnimatorControllerParameter p = new AnimatorControllerParameter();
                p.name = name;
                p.type = type;
                parameterInfo[name] = p;
            }
            values[name] = value;
        }

        T Get<T>(string name)
        {
            object v;
            return values.TryGetValue(name, out v) && v is T ? (T)v : default(T);
        }

        /// <summary>
        /// The trigger stays set because no controller consumes it, whereas Unity clears a trigger
        /// once a transition uses it.
        /// </summary>
        public void SetTrigger(string name) { Set(name, true, AnimatorControllerParameterType.Trigger); }
        public void SetBool(string name, bool value) { Set(name, value, AnimatorControllerParameterType.Bool); }
        public bool GetBool(string name) { return Get<bool>(name); }
        public void SetInteger(string name, int value) { Set(name, value, AnimatorControllerParameterType.Int); }
        public void SetFloat(string name, float value) { Set(name, value, AnimatorControllerParameterType.Float); }

        public void Play(string stateName) { Play(StringToHash(stateName), -1, 0f); }
        public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), layer, normalizedTime); }

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            if (stateNameHash != 0)
                stateHash = stateNameHash;
            stateStartTime = Time.time - (float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime);
        }

        /// <summary>
        /// This switches state at once and ignores transitionDuration, unlike Unity, which blends
        /// from the old state into the new one.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.hash = stateHash;
            info.normalized = Time.time - stateStartTime;
            return info;
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            // This is always empty in this stub, while Unity lists the clips that the current
            // state plays.
            return new AnimatorClipInfo[0];
        }

        public bool IsInTransition(int layerIndex)
        {
            // Always false here, since CrossFade switches state with no transition.
            return false;
        }

        /// <summary>
        /// Does nothing in this stub, while Unity's Animator.Update advances the animator by
        /// deltaTime.
        /// </summary>
        public void Update(float deltaTime)
        {
        }
    }

    // Behaviours put on animator states; the stand-in runs no state machine, so none is called.
    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public sealed class Animation : Behaviour
    {
        string playing;

        /// <summary>
        /// This returns true for any name and plays nothing, while Unity's Animation.Play returns
        /// false when the animation cannot be played.
        /// </summary>
        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public void Stop()
        {
            playing = null;
        }
    }
}
