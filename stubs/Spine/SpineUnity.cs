// Stands in for spine-unity, the components that put a Spine skeleton on a game object: the data
// and atlas assets, the renderer that builds a skeleton from its data, and the animation component
// that steps its animation state every frame. Plain: nothing is drawn and no skeleton or atlas file
// is read (a data asset hands out empty skeleton data).
using System.Collections.Generic;
using UnityEngine;

namespace Spine.Unity
{
    public class AtlasAsset : ScriptableObject
    {
        /// <summary>
        /// Drops the loaded atlas; it is read again when next needed.
        /// </summary>
        public void Reset()
        {
        }
    }

    public class SkeletonDataAsset : ScriptableObject
    {
        public AtlasAsset[] atlasAssets = new AtlasAsset[0];
        public float scale = 1f;

        private SkeletonData skeletonData;

        /// <summary>
        /// Drops the skeleton data, so that the next GetSkeletonData builds it anew.
        /// </summary>
        public void Reset()
        {
            skeletonData = null;
        }

        public SkeletonData GetSkeletonData(bool quiet)
        {
            if (skeletonData == null)
                skeletonData = new SkeletonData { Name = name };
            return skeletonData;
        }
    }

    public class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public Skeleton skeleton;

        /// <summary>
        /// Builds the skeleton from the data asset; without one there is no skeleton.
        /// </summary>
        public virtual void Reset()
        {
            skeleton = null;
            if (skeletonDataAsset == null)
                return;
            SkeletonData data = skeletonDataAsset.GetSkeletonData(false);
            if (data != null)
                skeleton = new Skeleton(data);
        }

        public virtual void Awake()
        {
            Reset();
        }
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        public Spine.AnimationState state;

        public Skeleton Skeleton
        {
            get { return skeleton; }
        }

        public override void Reset()
        {
            base.Reset();
            state = skeleton == null ? null : new Spine.AnimationState(new AnimationStateData(skeleton.Data));
        }

        public virtual void Update()
        {
            if (state == null)
                return;
            state.Update(Time.deltaTime);
            state.Apply(skeleton);
            skeleton.UpdateWorldTransform();
        }
    }

    public static class SkeletonExtensions
    {
        public static void SetColor(this Slot slot, Color color)
        {
            slot.R = color.r;
            slot.G = color.g;
            slot.B = color.b;
            slot.A = color.a;
        }

        public static void SetColor(this RegionAttachment attachment, Color color)
        {
            attachment.R = color.r;
            attachment.G = color.g;
            attachment.B = color.b;
            attachment.A = color.a;
        }
    }

    public class SpriteAttachmentLoader
    {
        /// <summary>
        /// Atlas regions already built for sprites, by the sprite texture's instance id.
        /// </summary>
        public static Dictionary<int, AtlasRegion> atlasTable = new Dictionary<int, AtlasRegion>();
    }
}
