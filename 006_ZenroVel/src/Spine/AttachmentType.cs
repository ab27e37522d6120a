/*
 * Attachment kinds, with region pinned to 0 and the rest following as 1 to 3.
 */
namespace Spine
{
    public enum AttachmentType
    {
        region = 0, boundingbox, mesh, skinnedmesh
    }
}
