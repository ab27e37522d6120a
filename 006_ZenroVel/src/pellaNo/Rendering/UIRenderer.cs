using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace pellaNo.Rendering
{
	/// <summary>
	/// Outputs the vertex buffer (UIVertex[]) directly, bypassing the Rect Transform. By doing so, each panel will look like a
	/// large full-screen texture. Useful for rendering 3D geometry on top of the screen.
	/// </summary>
	[RequireComponent(typeof(CanvasRenderer))]
	[ExecuteInEditMode]
	public class UIRenderer : MaskableGraphic
	{
        private UIVertex[] verts;
        public UIVertex[] Vertices { get { return verts; } set { verts = value; } }

        // custom tex support
        public Texture Texture;
        /// <summary>
        /// An assigned Texture wins. Unity's bool test also treats a destroyed texture as
        /// unassigned.
        /// </summary>
        public override Texture mainTexture
        {
            get
            {
                if (Texture)
                    return Texture;

                return base.mainTexture;
            }
        }

        /////////////////////////////////////
        protected override void OnFillVBO (List<UIVertex> vbo)
		{
            // Nothing to output without our own data
            if (verts == null)
                return;

			// Set output to our data.
			if (vbo.Count != verts.Length)
			{
				// When the counts differ the buffer is rebuilt. When they match, entries are
				// overwritten in place.
				vbo.Clear();
				
				for (int i = 0; i < verts.Length; i++)
				{
					vbo.Add(verts[i]);
				}
			}
			else
			{
				for (int i = 0; i < verts.Length; i++)
				{
					vbo[i] = verts[i];
				}
			}
		}
	}
}
