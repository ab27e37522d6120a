/*
 * Owns one atlas texture and its material, plus the AtlasObject regions it is split into. The
 * constructor sets the size, doubling it on 2x devices, and builds either one full region or four
 * quarter regions. It then creates a texture of that size, uploads it without a readable copy and
 * binds it as the material's main texture.
 */
namespace pellaNo.Rendering {
    using UnityEngine;
    
    using System.Collections.Generic;
	
    using pellaNo.Manager;
    public class TextureAtlas {
		public Material atlasMaterial = null;
        public AtlasManager.blPixelFormat pixFmt = AtlasManager.blPixelFormat.RGBA_4444;
        
        private Texture2D BaseAtlasTexture;
        // logical size of atlas
        private Vector2 size;
        
        // representation of texture atlas
        public Texture2D atlasTexture = null;
        
        /// <summary>
        /// Only changed through Is2xMode; the constructor's doubling leaves it false.
        /// </summary>
        private bool is2xMode = false;
        
        // list of objects to store sprite data of where they are in memory
        public List<AtlasObject> atlasObjectList = new List<AtlasObject>();
        
        public TextureAtlas( string _name, Vector2 _size, AtlasManager.blPixelFormat _pixFmt, bool splitAtlas = false ) {
            this.size = _size;
            // The _pixFmt argument is not used; the format is always RGBA_4444.
            this.pixFmt = AtlasManager.blPixelFormat.RGBA_4444;
            this.atlasMaterial = new Material( Shader.Find("Custom/Transparent Vertex Colour") );

			if ( gtHelpers.GetIs2xDevice() ) {
				Vector2 resolution = new Vector2( this.size.x * 2, this.size.y * 2 );
				// Doubling happens only if both sides fit: 1024x2048 becomes 2048x4096, but
				// 4096x1024 keeps its size.
				if ( resolution.x <= 4096 && resolution.y <= 4096 ) {
					this.size = resolution;
				}
			}

			if ( splitAtlas ) {
				// i steps x and j steps y, so for 2048x2048 the regions start at (0,0), (0,1024),
				// (1024,0), (1024,1024), each 1024x1024.
				for ( int i = 0; i < 2; i++ ) {
					for ( int j = 0; j < 2; j++ ) {
						atlasObjectList.Add( new AtlasObject(_name, (int)(i * this.size.x / 2), (int)(j * this.size.y / 2), (int)this.size.x / 2, (int)this.size.y / 2, this) );
					}
				}
			} else {
				atlasObjectList.Add( new AtlasObject(_name, 0, 0, (int)this.size.x, (int)this.size.y, this) );
			}
            
            this.atlasTexture = new Texture2D( (int)this.size.x, (int)this.size.y, AtlasManager.BLPixFmtToUnityTexFmt(this.pixFmt), false );
            this.atlasTexture.Apply( false, true ); // <= upload and release the readable copy
            atlasTexture.name = _name;
            this.atlasMaterial.mainTexture = this.atlasTexture;
        }
        
        public string texName {
            get { return this.atlasTexture.name; }
        }
        
        public Vector2 AtlasSize {
            get { return this.size; }
            // Setting this does not resize atlasTexture.
            set { this.size = value; }
        }
        
        public Material AtlasMaterial {
            get { return this.atlasMaterial; }
            set { this.atlasMaterial = value; }
        }
		
		public bool Is2xMode {
			get { return this.is2xMode; }
			set { this.is2xMode = value; }
		}
    }

}
