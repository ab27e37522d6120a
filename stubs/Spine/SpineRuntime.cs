// Stands in for the Spine runtime (spine-csharp): skeletons, skins, attachments, atlas regions and
// the animation state with its tracks. Plain: no skeleton or atlas file is read, so a skeleton has
// the slots, skins and animations that were added to its data, and animations have no timelines.
// Tracks keep time, and a track that is not looping ends when its animation's duration has passed.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Spine
{
    public class ExposedList<T> : IEnumerable<T>
    {
        public T[] Items = new T[4];
        public int Count;

        public void Add(T item)
        {
            if (Count == Items.Length)
                Array.Resize(ref Items, Items.Length * 2);
            Items[Count++] = item;
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return Items[i];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Event
    {
    }

    public class SlotData
    {
        public string Name;

        public SlotData(string name)
        {
            Name = name;
        }
    }

    public class Slot
    {
        public SlotData Data;
        public float R = 1, G = 1, B = 1, A = 1;

        public Slot(SlotData data)
        {
            Data = data;
        }
    }

    public class Attachment
    {
        public string Name;

        public Attachment(string name)
        {
            Name = name;
        }
    }

    public class AtlasPage
    {
        public object rendererObject;
    }

    public class AtlasRegion
    {
        public AtlasPage page;
    }

    public interface AttachmentLoader
    {
        RegionAttachment NewRegionAttachment(Skin skin, string name, string path);
    }

    /// <summary>
    /// A textured quad: UVs from SetUVs, corner offsets from size and scale in UpdateOffset.
    /// </summary>
    public class RegionAttachment : Attachment
    {
        public float ScaleX = 1, ScaleY = 1;
        public float Width, Height;
        public float RegionWidth, RegionHeight, RegionOriginalWidth, RegionOriginalHeight;
        public float R = 1, G = 1, B = 1, A = 1;
        public object RendererObject;
        public float[] UVs = new float[8];
        public float[] Offset = new float[8];

        public RegionAttachment(string name) : base(name)
        {
        }

        public void SetUVs(float u, float v, float u2, float v2, bool rotate)
        {
            if (rotate)
                UVs = new float[] { u2, v2, u, v2, u, v, u2, v };
            else
                UVs = new float[] { u, v2, u, v, u2, v, u2, v2 };
        }

        public void UpdateOffset()
        {
            float halfW = Width * ScaleX / 2, halfH = Height * ScaleY / 2;
            Offset = new float[] { -halfW, -halfH, -halfW, halfH, halfW, halfH, halfW, -halfH };
        }
    }

    public class Skin
    {
        public string Name;
        public Dictionary<KeyValuePair<int, string>, Attachment> Attachments = new Dictionary<KeyValuePair<int, string>, Attachment>();

        public Skin(string name)
        {
            Name = name;
        }

        public void AddAttachment(int slotIndex, string name, Attachment attachment)
        {
            Attachments[new KeyValuePair<int, string>(slotIndex, name)] = attachment;
        }
    }

    public class Animation
    {
        public string Name;
        public float Duration;

        public Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }

        /// <summary>
        /// Applies the animation's timelines at time, mixed by alpha; this stand-in has none.
        /// </summary>
        public void Mix(Skeleton skeleton, float lastTime, float time, bool loop, ExposedList<Event> events, float alpha)
        {
        }
    }

    public class SkeletonData
    {
        public string Name;
        public ExposedList<SlotData> Slots = new ExposedList<SlotData>();
        public List<Skin> Skins = new List<Skin>();
        public ExposedList<Animation> Animations = new ExposedList<Animation>();

        public Animation FindAnimation(string animationName)
        {
            foreach (Animation animation in Animations)
                if (animation.Name == animationName)
                    return animation;
            return null;
        }

        public Skin FindSkin(string skinName)
        {
            foreach (Skin skin in Skins)
                if (skin.Name == skinName)
                    return skin;
            return null;
        }
    }

    public class Skeleton
    {
        public SkeletonData Data;
        public ExposedList<Slot> slots = new ExposedList<Slot>();

        public Skeleton(SkeletonData data)
        {
            Data = data;
            foreach (SlotData slotData in data.Slots)
                slots.Add(new Slot(slotData));
        }

        /// <summary>
        /// -1 when the skeleton has no slot of that name.
        /// </summary>
        public int FindSlotIndex(string slotName)
        {
            for (int i = 0; i < slots.Count; i++)
                if (slots.Items[i].Data.Name == slotName)
                    return i;
            return -1;
        }

        /// <summary>
        /// Computes the bones' world transforms; this stand-in has no bones.
        /// </summary>
        public void UpdateWorldTransform()
        {
        }
    }

    public class AnimationStateData
    {
        public SkeletonData skeletonData;

        public AnimationStateData(SkeletonData skeletonData)
        {
            this.skeletonData = skeletonData;
        }
    }

    public class TrackEntry
    {
        public Animation animation;
        public bool loop;
        public float delay, time;
        internal TrackEntry next;

        public event AnimationState.StartEndDelegate End;

        internal void OnEnd(AnimationState state, int trackIndex)
        {
            if (End != null)
                End(state, trackIndex);
        }
    }

    /// <summary>
    /// One entry playing per track, with queued entries behind it. End is raised on the entry and
    /// on the state when an entry is cleared or replaced, or when a non-looping entry runs out.
    /// </summary>
    public class AnimationState
    {
        public delegate void StartEndDelegate(AnimationState state, int trackIndex);

        public event StartEndDelegate End;

        private AnimationStateData data;
        private List<TrackEntry> tracks = new List<TrackEntry>();

        public AnimationState(AnimationStateData data)
        {
            this.data = data;
        }

        public AnimationStateData Data
        {
            get { return data; }
        }

        public void Update(float delta)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry current = tracks[i];
                if (current == null)
                    continue;
                current.time += delta;
                if (current.next != null && current.time >= current.next.delay)
                {
                    TrackEntry next = current.next;
                    next.time = current.time - next.delay;
                    SetCurrent(i, next);
                }
                else if (!current.loop && current.time >= current.animation.Duration)
                {
                    ClearTrack(i);
                }
            }
        }

        /// <summary>
        /// Poses the skeleton from the current entries; animations in this stand-in have no
        /// timelines to apply.
        /// </summary>
        public void Apply(Skeleton skeleton)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry current = tracks[i];
                if (current != null)
                    current.animation.Mix(skeleton, current.time, current.time, current.loop, null, 1f);
            }
        }

        public void ClearTracks()
        {
            for (int i = 0; i < tracks.Count; i++)
                ClearTrack(i);
            tracks.Clear();
        }

        private void ClearTrack(int trackIndex)
        {
            TrackEntry current = tracks[trackIndex];
            if (current == null)
                return;
            tracks[trackIndex] = null;
            current.OnEnd(this, trackIndex);
            if (End != null)
                End(this, trackIndex);
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex < tracks.Count ? tracks[trackIndex] : null;
        }

        private void SetCurrent(int index, TrackEntry entry)
        {
            while (tracks.Count <= index)
                tracks.Add(null);
            ClearTrack(index);
            tracks[index] = entry;
        }

        /// <summary>
        /// The skeleton files are not read, so a name the data lacks plays as an animation of no
        /// length.
        /// </summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Animation animation = data.skeletonData.FindAnimation(animationName);
            if (animation == null)
                animation = new Animation(animationName, 0);
            TrackEntry entry = new TrackEntry { animation = animation, loop = loop };
            SetCurrent(trackIndex, entry);
            return entry;
        }

        /// <summary>
        /// Queues the animation after the track's last entry; a delay of 0 or less starts it when
        /// that entry's animation ends.
        /// </summary>
        public TrackEntry AddAnimation(int trackIndex, Animation animation, bool loop, float delay)
        {
            TrackEntry entry = new TrackEntry { animation = animation, loop = loop };
            TrackEntry last = GetCurrent(trackIndex);
            if (last == null)
            {
                SetCurrent(trackIndex, entry);
                return entry;
            }
            while (last.next != null)
                last = last.next;
            last.next = entry;
            entry.delay = delay <= 0 ? Math.Max(last.animation.Duration, 0) + delay : delay;
            return entry;
        }
    }
}
