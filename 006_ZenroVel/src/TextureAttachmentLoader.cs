/*
 * Builds Spine region attachments that draw one rectangle of a single texture. For each texture
 * and shader pair, a material and an atlas page are created once and kept in the static
 * atlasTable, which ClearAtlasTable empties. Later calls with the same pair reuse that entry. The
 * pixel rectangle becomes 0 to 1 UVs, while size and scale are set in pixels.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Spine;

public partial class TextureAttachmentLoader : AttachmentLoader {

	private StarSpineTexture spineTex;
	private Shader shader;
	private string defaultShader = "Spine/AlphaBones";

    public TextureAttachmentLoader (StarSpineTexture spineTex, Shader shader) {
		this.spineTex = spineTex;
		this.shader = shader;
	}

    public static Dictionary<string, Spine.AtlasRegion>
        atlasTable = new Dictionary<string, Spine.AtlasRegion>();
    public static List<int> premultipliedAtlasIds = new List<int>();
    
    public static void ClearAtlasTable () {
        atlasTable.Clear();
    }
	
	/// <summary>
	/// Computed on the first call and then shared by all instances: 1.0 when gtHelpers reports a 2x
	/// device, otherwise 1.333.
	/// </summary>
	private static float scalevalue = 0;
	public RegionAttachment NewRegionAttachment (Skin skin, string name, String path) {

		if(scalevalue == 0)
		{
			scalevalue = 1f 
					* (gtHelpers.GetIs2xDevice() ? 1.000f : 1.333f);
		}

		Spine.RegionAttachment att 
		= new Spine.RegionAttachment(name);

		int i = spineTex.TexRef.GetInstanceID();

		// With a null shader, defaultShader is looked up, and the result replaces the field for
		// later calls.
		if(shader == null) {
			shader = Shader.Find(defaultShader);
		}

		Spine.AtlasRegion atlaReg;

		// The key joins the texture's instance ID and the shader name, so ID -1234 with
		// "Spine/AlphaBones" gives "-1234Spine/AlphaBones".
		if(atlasTable.ContainsKey(i + shader.name)) {
			
			atlaReg = atlasTable[i + shader.name];
		
		} else {
			// Material
			Material mat = new Material(shader);
			
			mat.name = name + " Sprite Material";
			mat.mainTexture 
			= spineTex.TexRef;
			atlaReg = new Spine.AtlasRegion();
			Spine.AtlasPage atlaPag = new Spine.AtlasPage();
			atlaPag.rendererObject = mat;
			atlaReg.page = atlaPag;
			atlasTable[i + shader.name] = atlaReg;
		}



		Rect assetRect 
		= spineTex.AssetRect;
		// InverseLerp divides by the texture size and clamps to 0 to 1, so x = 256 on a 1024-wide
		// texture gives 0.25.
		assetRect.x 
		= Mathf.InverseLerp(0,spineTex.TexRef.width,assetRect.x);
		assetRect.y 
		= Mathf.InverseLerp(0,spineTex.TexRef.height,assetRect.y);
		assetRect.width 
		= Mathf.InverseLerp(0,spineTex.TexRef.width,assetRect.width);
		assetRect.height 
		= Mathf.InverseLerp(0,spineTex.TexRef.height,assetRect.height);

		// The v arguments are passed as yMax and then yMin, so the V range runs opposite to the
		// rect's y axis.
		att.SetUVs(assetRect.xMin,assetRect.yMax,
		           assetRect.xMax,assetRect.yMin,false);
		
		att.RendererObject = atlaReg;
		
		SkeletonExtensions.SetColor(att, Color.white);
		
		att.ScaleX = scalevalue;
		att.ScaleY = scalevalue;
		
		// Sizes stay in pixels, unlike the UVs; UpdateOffset then works out vertex offsets from
		// these sizes and the scale set above.
		att.Width = spineTex.AssetRect.width;
		att.Height = spineTex.AssetRect.height;
		
		att.RegionWidth = spineTex.AssetRect.width;
		att.RegionHeight = spineTex.AssetRect.height;
		
		att.RegionOriginalWidth = spineTex.AssetRect.width;
		att.RegionOriginalHeight = spineTex.AssetRect.height;
		
		att.UpdateOffset();
		
		return att;
	}
}
