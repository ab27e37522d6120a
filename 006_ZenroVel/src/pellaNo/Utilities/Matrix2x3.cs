using UnityEngine;

namespace pellaNo.Utilities
{
    /// <summary>
    /// A 2D affine transform as gtBuffer reads it: the x axis, the y axis and the translation.
    /// </summary>
    public struct Matrix2x3
    {
        public Vector2 Cx;
        public Vector2 Cy;
        public Vector2 Cw;

        public static Matrix2x3 identity
        {
            get { return new Matrix2x3() { Cx = new Vector2(1f, 0f), Cy = new Vector2(0f, 1f), Cw = Vector2.zero }; }
        }
    }
}
