/*
 * Describes sprites for atlas packing. SSpriteInfo parses a sprite file, loaded from resources or
 * a bundle into a pooled buffer, into dimensions, four vertices and raw image bytes.
 * SpriteCoordinates records a sprite's pixel rectangle in an atlas, StoredSprite counts users of a
 * packed sprite and sorts by area, and SSpriteHeader splits customization names on '$'.
 */
namespace pellaNo.Rendering {
	using System;
	
	using UnityEngine;
	
	using pellaNo.Manager;
	using pellaNo.IO;
	
	public class SpriteCoordinates {
		public int x;
		public int y;
		public int w;
		public int h;
		public uint imgDataHash; //used to handle repeat assets
		
		/// <summary>
		/// Takes size from the sprite and casts hashVal to uint, so a negative hash such as -1
		/// becomes 4294967295.
		/// </summary>
		public SpriteCoordinates( int _x, int _y, SSpriteInfo _sprite ) {
			this.x = _x;
			this.y = _y;
			this.w = _sprite.spriteWidth;
			this.h = _sprite.spriteHeight;
			this.imgDataHash = (uint)_sprite.hashVal;
		}
		
		public SpriteCoordinates( int _x, int _y, int _w, int _h, uint _imgDataHash ) {
			this.x = _x;
			this.y = _y;
			this.w = _w;
			this.h = _h;
			this.imgDataHash = _imgDataHash;
		}
	}

	public class StoredSprite : IComparable<StoredSprite> {
		public SSpriteInfo sprite = null;
		public string atlasName = string.Empty;
		public Vector2 spritePositions;
		public bool persistThroughClear = false;
		/// <summary>
		/// RemoveReference stops at zero, so surplus releases never make this negative;
		/// ResetReference forces it back to zero.
		/// </summary>
		public int numRefs = 0;

		public StoredSprite( SSpriteInfo sprite ) {
			this.sprite = sprite;
		}

		public void AddReference() {
			numRefs++;
		}

		public void RemoveReference() {
			if ( numRefs > 0 ) {
				numRefs--;
			}
		}

		public void ResetReference() {
			numRefs = 0;
		}

		#region IComparable implementation
		/// <summary>
		/// Compares the other sprite's area against this one, giving descending order: once sorted,
		/// a 64x64 sprite (4096) comes before a 32x16 one (512).
		/// </summary>
		public int CompareTo( StoredSprite s2 ) {
			return (s2.sprite.spriteHeight * s2.sprite.spriteWidth).CompareTo( sprite.spriteHeight * sprite.spriteWidth );
		}
		#endregion
	}

	/* DEPRECATED.
		 * Used for storing sprite data within the engine for blit operations.
		 */
		[Serializable]
		public class SSpriteInfo {
			/// <summary>
			/// Data code that CreateFromGivenSpriteData passes to LoadFile when checking a file.
			/// </summary>
			public static readonly int kBlSpriteFileDataCode = gtHelpers.FourCC( 'B', 'L', 'S', 'P' );
            public static readonly int kBlSpriteFileVersionWindows = 2;
            /// <summary>
            /// Header versions 2 and 5 are the only ones accepted; version 5 and later also carry
            /// the leading flag read in CreateFromExternalSpriteData.
            /// </summary>
            public static readonly int kBlSpriteFileVersion = 5;

			public string name;
			public int hashName;
			public string resourceName;
			public int hashVal;
			public int spriteWidth;
			public int spriteHeight;
			public int x;
			public int y;
			public bool isPacked;

			public AtlasManager.blPixelFormat pixelformat;

			public Vector2[] verts;
			public Vector2[] uvs;
			public byte[] ImageData;
			/// <summary>
			/// Buffer position of the image size field, taken before that field is read.
			/// </summary>
			public int imgDataIndex;
            
            public SSpriteInfo() {
				verts = new Vector2[4];
				uvs = new Vector2[4];
			}
			
			/// <summary>
			/// verts[3] is treated as the far corner: for (32,16) the rect spans x 0 to 32 and y
			/// -16 to 0.
			/// </summary>
			public Rect GetBound() {
				return new Rect( 0, -verts[3].y, verts[3].x, verts[3].y );
			}
            
            /// <summary>
            /// Reads fields in fixed file order from the buffer's current position, so the buffer
            /// must already sit at the sprite data; the caller calls BeginRead first.
            /// </summary>
            public static SSpriteInfo CreateFromExternalSpriteData( gtBuffer buffer, int fileVersion ) {
				SSpriteInfo sprite = new SSpriteInfo();
				
				//newer file versions carry a compression flag that is read and ignored
				if ( fileVersion >= kBlSpriteFileVersion ) {
					buffer.ReadBlBool();
                }
                
				sprite.pixelformat = (AtlasManager.blPixelFormat)buffer.ReadInt32();
				
				sprite.spriteWidth = buffer.ReadInt32();
				sprite.spriteHeight = buffer.ReadInt32();
				
				sprite.hashVal = buffer.ReadInt32();
                // The stored hash is read only to advance past it; hashVal is replaced by a hash
                // of the buffer's file name.
                sprite.hashVal = gtHelpers.Hash( buffer.FileName );
                
				sprite.verts[0] = buffer.ReadVector2();
				sprite.verts[1] = buffer.ReadVector2();
				sprite.verts[2] = buffer.ReadVector2();
				sprite.verts[3] = buffer.ReadVector2();
				// UVs are not read from the file and start at zero.
				sprite.uvs[0] = Vector2.zero;
				sprite.uvs[1] = Vector2.zero;
				sprite.uvs[2] = Vector2.zero;
				sprite.uvs[3] = Vector2.zero;
				
				sprite.imgDataIndex = buffer.Index;
				int imgDataSize = buffer.ReadInt32();
				// A negative size means no image data: the buffer is returned to the pool here and
				// null is returned.
				if ( imgDataSize < 0 ) {
					sprite.ImageData = null;
                    
					gtBufferManager.FreeBuffer( buffer );
					
                    return null;
				} else {
					sprite.ImageData = buffer.ReadBytes( imgDataSize );
				}
				
				sprite.resourceName = buffer.FileName;
				sprite.name = buffer.FileName;
				return sprite;
			}
            
			/// <summary>
			/// Loads p_ResourceFolder/p_ResourceName as a TextAsset from p_BundleName, checks its
			/// header and version, then parses it; returns null when the asset is missing or
			/// rejected.
			/// </summary>
			public static SSpriteInfo CreateFromGivenSpriteData( string characterType, string p_ResourceFolder, string p_BundleName, string p_ResourceName ) {
				byte[] fileData = null;
				
				string fileName = p_ResourceFolder + @"/" + p_ResourceName;
				
				TextAsset spMgr = StarResources.Load<TextAsset>( fileName, p_BundleName );
				if ( spMgr != null ) {
					fileData = spMgr.bytes;
				}
				spMgr = null;

				if ( fileData == null ) {
					return null;
				}
				
				pellaNo.IO.SFileHeader fileHeader = new pellaNo.IO.SFileHeader();
				
				//Get file data from src
				gtBuffer buffer = gtBufferManager.GetBufferFromPool();
				BlErrorCode errorCode = gtFileManager.LoadFile( fileData, SSpriteInfo.kBlSpriteFileDataCode, -1, buffer, out fileHeader );
				buffer.FileName = p_ResourceName;
                
                // Runs after LoadFile and replaces its code, so a version other than 2 or 5 fails
                // even if LoadFile succeeded.
                if (fileHeader.version != kBlSpriteFileVersion && fileHeader.version != kBlSpriteFileVersionWindows) {
                    errorCode = BlErrorCode.kBadVersion;
                }
                
				// Besides success, only kNotBlFile goes on to parsing.
				if ( errorCode != BlErrorCode.kSuccess && errorCode != BlErrorCode.kNotBlFile ) {
					pellaNo.Manager.gtBufferManager.FreeBuffer( buffer );
					
					fileData = null;
					buffer = null;
					
                    return null;
				}
				
				//Convert file data to SSpriteData and return 
				buffer.BeginRead();
				SSpriteInfo spriteCoords = SSpriteInfo.CreateFromExternalSpriteData( buffer, fileHeader.version );
				
				pellaNo.Manager.gtBufferManager.FreeBuffer( buffer );
				
				fileData = null;
				buffer = null;
				
				return spriteCoords;
			}
            
            public override string ToString() {
                return string.Format( @"[SSpriteInfo] = ""{0}"" | {1}", this.name, this.hashName );
            }
        }
		[Serializable]
		public class SSpriteHeader {
			public string spriteName = string.Empty;
			public int spriteWidth;
			public int spriteHeight;
			public int hashValue;
            public Color spriteColor = Color.white;
            
			public SSpriteHeader(){}
            
            /// <summary>
            /// All three fields at -1 mark an empty customization slot.
            /// </summary>
            public bool IsEmptyCustomizationSprite {
                get {
                    return ( this.spriteWidth == -1 && this.spriteHeight == -1 && this.hashValue == -1);
                }
            }
            
            public string SpriteName {
                get {
                    string[] tokens = this.spriteName.Split( '$' );
                    
                    // for customization bundles, spritename => "sprtSomeSprite"
                    // expected return <string>
                    // if no '$' token returns <string> as well
                    return tokens[0];
                }
            }
            
            public string SlotName {
                get {
                    string[] tokens = this.spriteName.Split( '$' );
                    
                    // for customization bundles, spritename => "sprtSomeSprite${slotName}"
                    // expected return <string>
                    // if no '$' token returns <string.empty>
                    if ( tokens.Length > 1 ) {
                        // Only the second token is used: "sprtHat$head$extra" gives "head".
                        return tokens[1];
                    } else {
                        return string.Empty;
                    }
                }
            }
		}
}
