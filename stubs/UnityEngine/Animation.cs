// Stands in for the Unity engine's animation: AnimationCurve evaluates its keys (Hermite, as the
// engine does); Animator holds its parameters and the state last played (no controller runs, so
// state machine behaviours are not called by it); Animation holds whether it plays.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        float m_Time;
        float m_Value;
        float m_InTangent;
        float m_OutTangent;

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
        public float inTangent { get { return m_InTangent; } set { m_InTangent = value; } }
        public float outTangent { get { return m_OutTangent; } set { m_OutTangent = value; } }
    }

    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
        PingPong = 4,
        Default = 0,
        ClampForever = 8,
        Clamp = 1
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

        public WrapMode preWrapMode { get; set; }
        public WrapMode postWrapMode { get; set; }

        public Keyframe[] keys
        {
            get { return m_Keys.ToArray(); }
            set
            {
                m_Keys = new List<Keyframe>(value);
                Sort();
            }
        }

        public int length { get { return m_Keys.Count; } }

        public Keyframe this[int index] { get { return m_Keys[index]; } }

        void Sort()
        {
            m_Keys.Sort((a, b) => a.time.CompareTo(b.time));
        }

        public int AddKey(float time, float value)
        {
            return AddKey(new Keyframe(time, value));
        }

        public int AddKey(Keyframe key)
        {
            foreach (Keyframe k in m_Keys)
                if (k.time == key.time)
                    return -1;
            m_Keys.Add(key);
            Sort();
            return m_Keys.IndexOf(key);
        }

        public void RemoveKey(int index)
        {
            m_Keys.RemoveAt(index);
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
            if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent))
                return k0.value;
            float t2 = t * t, t3 = t2 * t;
            float h00 = 2f * t3 - 3f * t2 + 1f, h10 = t3 - 2f * t2 + t, h01 = -2f * t3 + 3f * t2, h11 = t3 - t2;
            return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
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
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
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
        public float defaultFloat { get; set; }
        public int defaultInt { get; set; }
        public bool defaultBool { get; set; }

        public int nameHash
        {
            get { return Animator.StringToHash(name); }
        }
    }

    public struct AnimatorStateInfo
    {
        internal int hash;
        internal float normalized;
        internal float stateLength;

        public bool IsName(string name)
        {
            return Animator.StringToHash(name) == hash || Animator.StringToHash("Base Layer." + name) == hash;
        }

        public int fullPathHash { get { return hash; } }
        public int shortNameHash { get { return hash; } }
        public int nameHash { get { return hash; } }
        public float normalizedTime { get { return normalized; } }
        public float length { get { return stateLength; } }
        public bool loop { get { return false; } }
        public bool IsTag(string tag) { return false; }
    }

    public struct AnimatorClipInfo
    {
        internal AnimationClip animationClip;

        public AnimationClip clip { get { return animationClip; } }
        public float weight { get { return animationClip == null ? 0f : 1f; } }
    }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, AnimatorControllerParameter> parameterInfo = new Dictionary<string, AnimatorControllerParameter>();
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        int stateHash;
        float stateNormalizedTime;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public bool isInitialized { get { return true; } }

        public static int StringToHash(string name)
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

        public int parameterCount { get { return parameterInfo.Count; } }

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

        public void SetTrigger(string name) { Set(name, true, AnimatorControllerParameterType.Trigger); }
        public void ResetTrigger(string name) { Set(name, false, AnimatorControllerParameterType.Trigger); }
        public void SetBool(string name, bool value) { Set(name, value, AnimatorControllerParameterType.Bool); }
        public bool GetBool(string name) { return Get<bool>(name); }
        public void SetInteger(string name, int value) { Set(name, value, AnimatorControllerParameterType.Int); }
        public int GetInteger(string name) { return Get<int>(name); }
        public void SetFloat(string name, float value) { Set(name, value, AnimatorControllerParameterType.Float); }
        public float GetFloat(string name) { return Get<float>(name); }

        public void Play(string stateName) { Play(StringToHash(stateName), -1, 0f); }
        public void Play(string stateName, int layer) { Play(StringToHash(stateName), layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), layer, normalizedTime); }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, 0f); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, 0f); }

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            if (stateNameHash != 0)
                stateHash = stateNameHash;
            stateNormalizedTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
        }

        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
        public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer); }
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { Play(stateName, layer, normalizedTime); }
        public void CrossFade(int stateNameHash, float transitionDuration) { Play(stateNameHash); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.hash = stateHash;
            info.normalized = stateNormalizedTime;
            return info;
        }

        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return new AnimatorClipInfo[0];
        }

        public bool IsInTransition(int layerIndex)
        {
            return false;
        }

        public void Update(float deltaTime)
        {
        }

        public void Rebind()
        {
        }
    }

    public enum AnimatorUpdateMode
    {
        Normal,
        AnimatePhysics,
        UnscaledTime
    }

    // Behaviours put on animator states; the stand-in runs no state machine, so none is called.
    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
        {
        }

        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash)
        {
        }
    }

    public sealed class Animation : Behaviour
    {
        string playing;

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }

        public bool isPlaying { get { return playing != null; } }

        public bool Play()
        {
            playing = clip != null ? clip.name : "";
            return true;
        }

        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name)
        {
            return playing == name;
        }

        public void Stop()
        {
            playing = null;
        }

        public void Stop(string name)
        {
            if (playing == name)
                playing = null;
        }
    }
}
