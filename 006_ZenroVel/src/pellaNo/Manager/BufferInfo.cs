/*
 * Serializable, Inspector-editable settings for one buffer: a show flag hidden from the Inspector,
 * a size lock, an index and a size.
 */
using UnityEngine;

namespace pellaNo.Manager
{
    [System.Serializable]
    public class BufferInfo
    {
        [HideInInspector]
        public bool showBuffer;

        public bool lockBufferSize;
        public int bufferIndex = -1;
        public float bufferSize = 1024;
    }
}
