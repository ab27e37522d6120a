using UnityEngine;
using Spine;

/// <summary>
/// Puts a character texture on a skeleton slot: the region attachment is built by
/// TextureAttachmentLoader (so attachments of one texture and shader share a material) and added
/// to the skeleton's skin under the placeholder name, for the slot of that name.
/// </summary>
public static class SkeletonAttachExtensions
{
    public static Attachment AttachUnityTexture(this Skeleton skeleton, string slotName, StarSpineTexture spineTex, string placeholderName, bool useSkinPivotPos, string shaderName)
    {
        Shader shader = string.IsNullOrEmpty(shaderName) ? null : Shader.Find(shaderName);
        Skin skin = skeleton.Data.Skins.Count > 0 ? skeleton.Data.Skins[0] : null;
        RegionAttachment attachment = new TextureAttachmentLoader(spineTex, shader).NewRegionAttachment(skin, placeholderName, placeholderName);
        int slotIndex = skeleton.FindSlotIndex(slotName);
        if (skin != null && slotIndex >= 0)
        {
            skin.AddAttachment(slotIndex, placeholderName, attachment);
        }
        return attachment;
    }
}
