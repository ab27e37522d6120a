///--------------
/// Description: 
///   Manages an atlased texture. A texture atlas stores multiple textures in one large texture.
///   This class controls the creation, updating and flushing of that object when it is no longer in use.
///--------------
using UnityEngine;
using System.Runtime.InteropServices;
using System;
using System.Collections.Generic;

namespace pellaNo.Rendering
{
	/// <summary>
	/// One region of the parent's shared atlas texture. Sprites are keyed by name hash, and their
	/// placement is tracked in writtenCoords. Free space is tracked as a list of rectangles in the
	/// region's own unshifted coordinates.
	/// </summary>
	public class AtlasObject
	{
		/// <summary>
		/// The plugin call only queues the pixel copy. The texture changes when the render thread
		/// handles the plugin event issued afterwards.
		/// </summary>
		[DllImport("AtlasWriter")]
		static extern private bool AddSpriteToNativeTexture( IntPtr nativePtr, float x, float y, int w, int h, int pixFmt, int sz, byte[] textureData );
		[DllImport("AtlasWriter")]
		static extern int GetTexturePointer();
		[DllImport("AtlasWriter")]
		static extern int GetRenderingDevice();
		[DllImport("AtlasWriter")]
		static extern IntPtr GetRenderEventFunc();

		/// <summary>
		/// Set by FindSpaceInAtlas when no spot is found. In this class it is cleared only through
		/// the AtlasIsFull setter.
		/// </summary>
		private bool atlasIsFull = false;      // has the atlas hit it's max capacity?
		
		private Vector2 ObjectSize;            // size of the object
		/// <summary>
		/// Added to stored coordinates, so both the native write and the UVs use the shifted
		/// position. The free-area bookkeeping subtracts it again and stays in local space.
		/// </summary>
		private Vector2 OffsetValues;        // shift where the sprite is put but don't move the destination it's written to
		private string name = string.Empty;
		public TextureAtlas parent;
		/// <summary>
		/// Same keys as storedSprites. The placement search reads writtenCoords for every
		/// storedSprites key, so each stored sprite needs an entry here.
		/// </summary>
		private Dictionary<int, SpriteCoordinates> writtenCoords = new Dictionary<int, SpriteCoordinates>();
		private Dictionary<int, StoredSprite> storedSprites = new Dictionary<int, StoredSprite>();
		public Dictionary<int, StarSpineComponent> atlasRef = new Dictionary<int, StarSpineComponent>();
		public bool inUse = false;
		public bool reserved = false;

		// borrowed from PackRectangle.cs
		private int mPadding = 8;
		/// <summary>
		/// Queue drained front to back by packRectangles.
		/// </summary>
		private List<SSpriteInfo> mInsertList = new List<SSpriteInfo>();
		private List<SSpriteInfo> mInsertedSprites = new List<SSpriteInfo>();
		/// <summary>
		/// Free rectangles may overlap each other. Any rectangle contained in another is filtered
		/// out after each insert.
		/// </summary>
		private List<IntegerRectangle> mFreeAreas = new List<IntegerRectangle>();
		private int mWidth;
		private int mHeight;
		/// <summary>
		/// Packed extents only grow. Removing a sprite never shrinks them.
		/// </summary>
		private int mPackedWidth;
		private int mPackedHeight;
		private IntegerRectangle mOutsideRectangle;

		// Contructor/Destructor
		public AtlasObject( string _AtlasName, int offsetX, int offsetY, int sizeX, int sizeY, TextureAtlas _parent )
		{
			name = _AtlasName;
			parent = _parent;
			ObjectSize = new Vector2( sizeX, sizeY );
			OffsetValues = new Vector2( offsetX, offsetY );

			// rect packer
			RectanglePacker( (int)ObjectSize.x, (int)ObjectSize.y );
		}

		#region public interface
		public string AtlasName {
			get { return name; }
			set { name = value; }
		}
		public string texName {
			get { return parent.texName; }
		}
		public bool AtlasIsFull {
			get { return atlasIsFull; }
			set { atlasIsFull = value; }
		}

		// Store a sprite, assuming it's not already stored. If it is return a reference to the existing one.
		public StoredSprite StoreNewSprite( StoredSprite newStoredSprite )
		{
			// if this sprite is already stored, don't store a duplicate
			if( storedSprites.ContainsKey( newStoredSprite.sprite.hashVal ) ) {
				// if the atlas already contains the sprite, return the atlas coords
				return storedSprites[newStoredSprite.sprite.hashVal];
			}else{
				// The free-rectangle packer is tried first. If it fails, sprites with no
				// references are evicted and the corner search runs instead.
				if( AddSpriteToVillAtlas( newStoredSprite.sprite ) )
					storedSprites.Add( newStoredSprite.sprite.hashVal, newStoredSprite );
				else{
					RemoveUnusedAssets();
					if( AddSpriteToAtlas( newStoredSprite.sprite ) )
						storedSprites.Add( newStoredSprite.sprite.hashVal, newStoredSprite );
				}
			}
			
			if( storedSprites.ContainsKey( newStoredSprite.sprite.hashVal ) ) {
				// return the atlas coords of the new part of the atlas
				return storedSprites[newStoredSprite.sprite.hashVal];
			}

			// Neither the packer nor the corner search found room.
			return null;
		}

		// Try to store a sprite in this tex atlas, return false if not possible; no room in the atlas
		private bool AddSpriteToAtlas( ref SpriteCoordinates spriteCoord, ref SSpriteInfo sprite )
		{
			// Use NativeCode to write the sprite into the atlas
			bool success = AddSpriteToNativeTexture( parent.atlasTexture.GetNativeTexturePtr(),
													  spriteCoord.x, spriteCoord.y, spriteCoord.w, spriteCoord.h,
													  (int)parent.pixFmt, sprite.ImageData.Length, sprite.ImageData );

			// If the native write fails, nothing is recorded: no UVs, no coords and no change to
			// the free areas.
			if( success )
				// kick off the native code render thread to finally write the sprites to the texture
				GL.IssuePluginEvent( GetRenderEventFunc(), 1 );
			else
				return false;

			// determine the uv's
			SetSpriteUVsToCoordinates( spriteCoord, sprite );
			
			// store locations in the atlas
			writtenCoords.Add( sprite.hashVal, spriteCoord );

            // update the free space using the packing algorithm
            mInsertedSprites.Add(sprite);

            // Coordinates arrive shifted by the offset, so it is removed here to keep the free
            // areas in local space.
            IntegerRectangle usedRect = allocateRectangle(spriteCoord.x - (int)OffsetValues.x, spriteCoord.y - (int)OffsetValues.y, spriteCoord.w, spriteCoord.h);
            
            List<IntegerRectangle> nextFreeAreas = new List<IntegerRectangle>();
            // A new list is built and then swapped in. Areas the used rectangle does not touch are
            // carried over unchanged.
            generateNewFreeAreas(usedRect, mFreeAreas, ref nextFreeAreas);
            mFreeAreas = nextFreeAreas;

             if(usedRect.right > mPackedWidth)
                mPackedWidth = usedRect.right;
            if(usedRect.bottom > mPackedHeight)
                mPackedHeight = usedRect.bottom;

			// AddSpriteToVillAtlas reports this flag back as its result.
			sprite.isPacked = true;

			// successfully added the sprite
			return true;
		}

		// Return all sprites stored in this atlas
		public SSpriteInfo[] GetAllSprites()
		{
			List<SSpriteInfo> sprites = new List<SSpriteInfo>();
			foreach( int hashVal in storedSprites.Keys ) {
				sprites.Add( storedSprites[hashVal].sprite );
			}
			return sprites.ToArray();
		}

		// Get a sprite by name, return null if that named sprite does not exist
		public SSpriteInfo GetSpriteByName( string spriteName )
		{
			int hashVal = gtHelpers.Hash( spriteName );
			if( storedSprites.ContainsKey( hashVal ) ){
				return storedSprites[hashVal].sprite;
			}
			
			return null;
		}
		public StoredSprite GetStoredSpriteByName( string spriteName )
		{
			int hashVal = gtHelpers.Hash( spriteName );
			if( storedSprites.ContainsKey( hashVal ) ){
				return storedSprites[hashVal];
			}
			
			return null;
		}
		public SSpriteInfo GetSpriteByName( int nameHash )
		{
			if( storedSprites.ContainsKey( nameHash ) ){
				return storedSprites[nameHash].sprite;
			}
			
			return null;
		}
		public List<string> GetSpritesInAtlasByName()
		{
			List<string> names = new List<string>();
			foreach( StoredSprite sprite in storedSprites.Values ) {
				names.Add( sprite.sprite.name );
			}
			
			return names;
		}
		public bool GetIsAtlasFull() 
		{
			return atlasIsFull;
		}

		/// <summary>
		/// Keys are copied first because entries are removed during the loop. Only sprites with
		/// exactly zero refs are evicted, so negative counts survive. Returns the number evicted.
		/// </summary>
		public int RemoveUnusedAssets()
		{
			int num = 0;
			List<int> ssKeys = new List<int>( storedSprites.Keys );
			for( int i = 0; i < ssKeys.Count; i++ ) {
				if( storedSprites[ssKeys[i]].numRefs == 0 ){
					RemoveStoredSpriteFromAtlas( storedSprites[ssKeys[i]] );
					num++;
				}
			}

			return num;
		}
		/// <summary>
		/// Uses the same eviction rule as RemoveUnusedAssets.
		/// </summary>
		public int RemovePreSceneAssets()
		{			
			int num = 0;
			List<int> ssKeys = new List<int>( storedSprites.Keys );
			for( int i = 0; i < ssKeys.Count; i++ ) {
				StoredSprite ss = storedSprites[ssKeys[i]];
				if( ss.numRefs == 0 ){
					RemoveStoredSpriteFromAtlas( storedSprites[ssKeys[i]] );
					num++;
				}
			}
		
			return num;
		}

		/// <summary>
		/// Does nothing for a sprite not stored in this atlas.
		/// </summary>
		public void RemoveStoredSpriteFromAtlas( StoredSprite storedSprite )
		{
			if( storedSprites.ContainsKey( storedSprite.sprite.hashVal ) ) {

				removeSpriteFromAtlas( storedSprite.sprite );

				// remove sprite from reference dictionary
				storedSprites.Remove( storedSprite.sprite.hashVal );
				storedSprite = null;
			}
		}

		#endregion

		#region remove sprite from atlas
		/// <summary>
		/// The old rectangle is appended as it is, without merging with neighbouring free areas.
		/// writtenCoords must hold the sprite, or the lookup throws KeyNotFoundException.
		/// </summary>
		private void removeSpriteFromAtlas( SSpriteInfo sprite ) {
			// removing a sprite works by simply generating a new free space in addition to the existing free spaces
			if (mInsertedSprites.Contains(sprite))
				mInsertedSprites.Remove(sprite);
			mFreeAreas.Add(allocateRectangle(writtenCoords[sprite.hashVal].x - (int)OffsetValues.x, writtenCoords[sprite.hashVal].y - (int)OffsetValues.y, 
			                                 writtenCoords[sprite.hashVal].w, writtenCoords[sprite.hashVal].h));  // the area where the sprite was formely allocated
			writtenCoords.Remove( sprite.hashVal );
		}
		#endregion


        #region increased packing less available spaces
        /// <summary>
        /// Search order is: the top-left corner, then spots beside each written sprite (keeping the
        /// smallest x + y), then the top-right corner. On failure destSpriteCoords becomes null and
        /// the atlas is marked full.
        /// </summary>
        public bool FindSpaceInAtlas( ref SpriteCoordinates destSpriteCoords )
        {
             // Load values from input
            SpriteCoordinates alphaSpriteCoords = destSpriteCoords;
            int width = destSpriteCoords.w;
            int height = destSpriteCoords.h;
			uint texHash = destSpriteCoords.imgDataHash;

            // the sprite cannot store in the atlas if it has no size
            if(width == 0 && height == 0) {
				return false;
			}

			// Add padding around all the sprites; use these pixels to spill the sprite border and remove weird texture bleeding off the edge of the quads due to aa
			int padding = 3;

			bool canPlaceSprite = false;

			// first check the upper left of the atlas
			if( canPlaceSprite == false ){
				alphaSpriteCoords.x = 0;
				alphaSpriteCoords.y = 0;
				canPlaceSprite = CanPlaceSprite( alphaSpriteCoords, padding );

				// if the UL of the atlas is occupied, check around the written sprites in storage
				// find the closest and place it
				if( canPlaceSprite == false ){
					// Starts above any reachable x + y, so the first spot that fits becomes the
					// best. For example, a 1024x1024 region starts at 2050.
					int shortestX = (int)ObjectSize.x + 1;  // start at the max
					int shortestY = (int)ObjectSize.y + 1;
					bool foundSpot = false;

					// iterate the written data
					List<int> ssKeys = new List<int>( storedSprites.Keys );
					SpriteCoordinates storedSpriteCoords;
					for( int i = ssKeys.Count - 1; i >= 0; i-- ) {
						// taken back to local space, where the search works, as CanPlaceSprite does
						storedSpriteCoords = new SpriteCoordinates( writtenCoords[ssKeys[i]].x - (int)OffsetValues.x, writtenCoords[ssKeys[i]].y - (int)OffsetValues.y,
						                                            writtenCoords[ssKeys[i]].w, writtenCoords[ssKeys[i]].h, 0 );
						
						// check all corners
						//  check the right side first
						alphaSpriteCoords.x = storedSpriteCoords.x + storedSpriteCoords.w + padding;
						alphaSpriteCoords.y = storedSpriteCoords.y + padding;      // align the top
						// The distance test runs first so that CanPlaceSprite, which scans every
						// sprite, is skipped for spots no closer than the current best.
						if( alphaSpriteCoords.x + alphaSpriteCoords.y < shortestX + shortestY && CanPlaceSprite( alphaSpriteCoords, padding ) ) {
							foundSpot = true;
							shortestX = alphaSpriteCoords.x;
							shortestY = alphaSpriteCoords.y;
						}else{
							//  check the bottom side
							alphaSpriteCoords.x = storedSpriteCoords.x + padding;
							alphaSpriteCoords.y = storedSpriteCoords.y + storedSpriteCoords.h + padding;  // align to the left
							if(alphaSpriteCoords.x + alphaSpriteCoords.y < shortestX + shortestY && CanPlaceSprite( alphaSpriteCoords, padding ) ) {
								foundSpot = true;
								shortestX = alphaSpriteCoords.x;
								shortestY = alphaSpriteCoords.y;
							}else{
								// try the inside top, align right along the left side
								alphaSpriteCoords.x = storedSpriteCoords.x - alphaSpriteCoords.w - padding;
								alphaSpriteCoords.y = storedSpriteCoords.y + padding;
								if( alphaSpriteCoords.x + alphaSpriteCoords.y < shortestX + shortestY && CanPlaceSprite( alphaSpriteCoords, padding ) ) {
									foundSpot = true;
									shortestX = alphaSpriteCoords.x;
									shortestY = alphaSpriteCoords.y;
								}else{
									// try the inside bottom, align right along the top
									alphaSpriteCoords.x = storedSpriteCoords.x;
									alphaSpriteCoords.y = storedSpriteCoords.y - storedSpriteCoords.h - alphaSpriteCoords.h - padding;
									if( alphaSpriteCoords.x + alphaSpriteCoords.y < shortestX + shortestY && CanPlaceSprite( alphaSpriteCoords, padding ) ) {
										foundSpot = true;
										shortestX = alphaSpriteCoords.x;
										shortestY = alphaSpriteCoords.y;
									}else{
										//  another one will not be possible if this does not fit
										alphaSpriteCoords.x = storedSpriteCoords.x + storedSpriteCoords.w + alphaSpriteCoords.w + padding;
										alphaSpriteCoords.y = storedSpriteCoords.y + storedSpriteCoords.h + alphaSpriteCoords.h + padding;
										if( alphaSpriteCoords.x + alphaSpriteCoords.y < shortestX + shortestY && CanPlaceSprite( alphaSpriteCoords, padding ) ) {
											foundSpot = true;
											shortestX = alphaSpriteCoords.x;
											shortestY = alphaSpriteCoords.y;
										}
									}
								}
							}
						}
					}

					// If nothing fit, the coords hold the start values, but canPlaceSprite is
					// false, so the top-right check overwrites them.
					canPlaceSprite = foundSpot;
					alphaSpriteCoords.x = shortestX;
					alphaSpriteCoords.y = shortestY;
				}
			}

			// next check the upper right
			if( canPlaceSprite == false ){
				// The -1 keeps x + w strictly below the width, as CanPlaceSprite requires. For
				// width 1024 and w 100, x is 923 and x + w is 1023.
				alphaSpriteCoords.x = (int)ObjectSize.x - alphaSpriteCoords.w - 1;
				alphaSpriteCoords.y = 0;
				canPlaceSprite = CanPlaceSprite( alphaSpriteCoords, padding );
			}

			if( canPlaceSprite == false ){
				// A null value tells AddSpriteToAtlas that no placement exists.
				destSpriteCoords = null;
				if( !atlasIsFull ) {
					atlasIsFull = true;
				}
				return false;
			}
			destSpriteCoords.imgDataHash = texHash;
			return true;
		}
		/// <summary>
		/// Fallback path. A sprite whose pixel format differs from the parent texture is rejected.
		/// </summary>
		private bool AddSpriteToAtlas( SSpriteInfo sprite )
		{
			// don't add the wrong pixel format to the atlas
			if( sprite.pixelformat != parent.pixFmt )
				return false;
			
			// Atlas created, lets add sprite
			SpriteCoordinates aCoords = new SpriteCoordinates( 0, 0, sprite );
			bool success = FindSpaceInAtlas( ref aCoords );
			if( aCoords != null ) {
				if( success ){
					// The search works in local coordinates, so the offset is applied only after a
					// spot is found.
					aCoords.x += (int)OffsetValues.x;      // shift by the offset so that we know it's uv's
					aCoords.y += (int)OffsetValues.y;      //  in the tex, may not be exactly where they are written
					success = AddSpriteToAtlas( ref aCoords, ref sprite );
				}
				return success;
			}
			return false;
		}

        /// <summary>
        /// The sprite must lie strictly inside the region, so a sprite as wide as the region never
        /// fits. The padded region is then tested against every written rectangle. Shared edges do
        /// not count as overlap.
        /// </summary>
        private bool CanPlaceSprite( SpriteCoordinates sCoords, int gap )
		{
			// could be off to the right,
			// could be off the bottom,
			// could be off the left
			// could be off the top
			if( sCoords.x + sCoords.w >= ObjectSize.x ||
			   sCoords.y + sCoords.h >= ObjectSize.y  ||
			   sCoords.x < 0 ||
			   sCoords.y < 0 ) {
				return false;
			}

			// get the region of the sprite + alpha
			SpriteCoordinates alphaCoords;
			CalcAlphaRegion( sCoords, gap, out alphaCoords );
			
			// iterate through all written sprites and check for nearby room available
			List<int> ssKeys = new List<int>( storedSprites.Keys );
			SpriteCoordinates storedSpriteCoords;
			for( int i = ssKeys.Count - 1; i >= 0; i-- ) {
				storedSpriteCoords = writtenCoords[ssKeys[i]];
				
				int storedX = storedSpriteCoords.x - (int)OffsetValues.x;
				int storedY = storedSpriteCoords.y - (int)OffsetValues.y;
				// Intersection between 2 sprites
				if( alphaCoords.x < storedX + storedSpriteCoords.w &&
				   alphaCoords.x + alphaCoords.w > storedX  &&
				   alphaCoords.y < storedY + storedSpriteCoords.h &&
				   alphaCoords.y + alphaCoords.h > storedY ) 
				{
					// can't place here
					return false;
				}
			}

			return true;
		}
		/// <summary>
		/// Grows the rectangle by gap on every side, clamped to the region. For example, (10, 20,
		/// 50, 40) with gap 3 becomes (7, 17, 56, 46). When x or y is at or below gap, that side
		/// starts at 0 and the size drops by gap.
		/// </summary>
		private void CalcAlphaRegion( SpriteCoordinates sCoords, int gap, out SpriteCoordinates alphaCoords )
		{
			// start off with the total bounds
			alphaCoords = new SpriteCoordinates( 0, 0, sCoords.w + gap * 2, sCoords.h + gap * 2, 0 );

			// clamp inside the edge
			if( sCoords.x > gap )
				alphaCoords.x = sCoords.x - gap;
			else{
				alphaCoords.x = 0;
				alphaCoords.w -= (gap - alphaCoords.x);
			}
			if( sCoords.y > gap )
				alphaCoords.y = sCoords.y - gap;
			else{
				alphaCoords.y = 0;
				alphaCoords.h -= (gap - alphaCoords.y);
			}

			// clamp inside width/height
			if( alphaCoords.x + alphaCoords.w > ObjectSize.x ) {
				alphaCoords.w = (int)(ObjectSize.x - alphaCoords.x);
			}
			if( alphaCoords.y + alphaCoords.h > ObjectSize.y ) {
				alphaCoords.h = (int)(ObjectSize.y - alphaCoords.y);
			}
		}
		#endregion


		#region borrowed from Runtime.RectanglePacker.cs

		public int rectangleCount
		{
			get{ return mInsertedSprites.Count; }
		}
		public int packedWidth
		{
			get { return mPackedWidth; }
		}
		public int packedHeight
		{
			get { return mPackedHeight; }
		}
		public int padding
		{
			get { return mPadding; }
		}

		/// <summary>
		/// mOutsideRectangle sits at x = width + 1, past every real free area, so it serves as the
		/// starting best in getFreeAreaIndex. The constructor passes no padding, so mPadding ends
		/// at 0, not 8.
		/// </summary>
		public void RectanglePacker(int width, int height, int padding = 0)
		{
			mOutsideRectangle = new IntegerRectangle(width + 1, height + 1, 0, 0);
			reset(width, height, padding);
		}
		
		/// <summary>
		/// Clears isPacked on every inserted sprite and restores one free area covering the whole
		/// region. storedSprites and writtenCoords are left as they are.
		/// </summary>
		public void reset(int width, int height, int padding = 0)
		{
			while(mInsertedSprites.Count > 0)
			{
				mInsertedSprites[0].isPacked = false;
				mInsertedSprites.RemoveAt(0);
			}
			
			mFreeAreas.Clear();
			mWidth = width;
			mHeight = height;
			mPackedWidth = 0;
			mPackedHeight = 0;
			mFreeAreas.Add(allocateRectangle(0, 0, mWidth, mHeight));
			mInsertList.Clear();
			mPadding = padding;
		}

        /// <summary>
        // interface for adding a new sprite to a store atlas
        /// </summary>
		private bool AddSpriteToVillAtlas(SSpriteInfo sprite)
		{
			// Packing is synchronous. Any sprites already queued are packed in the same call.
			mInsertList.Add(sprite);
			packRectangles();
			return sprite.isPacked;
		}
        
		/// <summary>
		/// A sprite with no fitting area is still dequeued and stays unpacked. Returns the number
		/// of inserted sprites, not the number packed by this call.
		/// </summary>
		public int packRectangles()
		{
			while(mInsertList.Count > 0)
            {
				SSpriteInfo sprite = mInsertList[0];
				mInsertList.RemoveAt(0);
				
				int spriteWidth = sprite.spriteWidth;
				int spriteHeight = sprite.spriteHeight;
				int freeAreaIndex = getFreeAreaIndex(spriteWidth, spriteHeight);
				if(freeAreaIndex >= 0)
                {
					IntegerRectangle freeArea = mFreeAreas[freeAreaIndex];
					IntegerRectangle usedRect = allocateRectangle(freeArea.x, freeArea.y, spriteWidth, spriteHeight);
					
					// info to store for the sprite in the atlas
					SpriteCoordinates destCoords = new SpriteCoordinates( freeArea.x, freeArea.y, sprite );

					// shift these values by the offset so we know where the sprite will be for uvs but not where
					//   it's written in the atlas
					destCoords.x += (int)OffsetValues.x;
					// AddSpriteToAtlas subtracts this offset again before updating the free areas.
					destCoords.y += (int)OffsetValues.y;

					// caller is responsibe for shifting the uvs, adding the image and figuring out where 
					// surrounding free areas might be; otherwise, leaking them is a possibility
					AddSpriteToAtlas( ref destCoords, ref sprite );
				}
			}

			return rectangleCount;
		}

		/// <summary>
		/// Removes every rectangle contained in another. Of two identical rectangles the higher
		/// index goes first, so exactly one copy survives.
		/// </summary>
		private void filterSelfSubAreas(List<IntegerRectangle> areas)
		{
			for (int i = areas.Count - 1; i >= 0; i--)
            {
				IntegerRectangle iritem = areas[i];
				
				for (int j = areas.Count - 1; j >= 0; j--)
                {
					if (i != j)
                    {
						IntegerRectangle jitem = areas[j];
						
						if (iritem.x >= jitem.x && iritem.y >= jitem.y && iritem.right <= jitem.right && iritem.bottom <= jitem.bottom)
                        {
							areas.RemoveAt(i);
							break;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Right and bottom are grown by 1 + mPadding, so areas that merely touch the target are
		/// split too. Untouched areas are copied over in reverse order.
		/// </summary>
		private void generateNewFreeAreas(IntegerRectangle target, List<IntegerRectangle> areas, ref List<IntegerRectangle> results)
		{
			int targetX = target.x;
			int targetY = target.y;
			int targetRight = target.right + 1 + mPadding;
			int targetBottom = target.bottom + 1 + mPadding;

			IntegerRectangle paddingRect = null;
			if(mPadding == 0){
				// With zero padding the target itself is the divider. Otherwise a padded copy is
				// built once, on the first overlap.
				paddingRect = target;
			}
            
			for(int i = areas.Count-1; i >= 0; --i)
            {
				IntegerRectangle target2 = areas[i];
				if( targetX < target2.right &&
				   targetRight > target2.x &&
				   targetY < target2.bottom &&
				   targetBottom > target2.y)
                {
                    if (paddingRect == null)
                    {
                        paddingRect = allocateRectangle(target.x, target.y, target.width + mPadding, target.height + mPadding);
                    }

					generateDividedAreas(paddingRect, target2, ref results);
				}
                else
                {
					results.Add(target2);
				}	
			}

			filterSelfSubAreas(results);
		}
		
		/// <summary>
		/// Produces up to four maximal pieces that overlap at their corners. For example, area (0,
		/// 0, 100, 100) with divider (20, 30, 40, 10) gives right (60, 0, 40, 100), left (0, 0, 20,
		/// 100), bottom (0, 40, 100, 60) and top (0, 0, 100, 30).
		/// </summary>
		private void generateDividedAreas(IntegerRectangle divider, IntegerRectangle area, ref List<IntegerRectangle> results)
		{
			int count = 0;
			
			// right
			int targetWidth = area.right - divider.right;
			
			if(targetWidth > 0)
            {
				results.Add(allocateRectangle(divider.right, area.y, targetWidth, area.height));
				count++;
			}
			
			// left
			int targetHeight = divider.x - area.x;
			
			if(targetHeight > 0)
            {
				results.Add(allocateRectangle(area.x, area.y, targetHeight, area.height));
				++count;
			}
			
			// bottom
			targetHeight = area.bottom - divider.bottom;
			
			if(targetHeight > 0)
            {
				results.Add(allocateRectangle(area.x, divider.bottom, area.width, targetHeight));
				count++;
			}
			
			// top
			targetHeight = divider.y - area.y;
			
			if(targetHeight > 0)
            {
				results.Add(allocateRectangle(area.x, area.y, area.width, targetHeight));
				++count;
			}

			// No piece at all means the divider covers the whole area.
			if (count == 0){  // reported area is smaller than spirte
				if (divider.width < area.width || divider.height < area.height){
					results.Add(area);
				}
			}
		}
		
		/// <summary>
		/// Returns the fitting area with the smallest x, or -1 if none fits. Areas inside the
		/// packed extents need room for the padding as well. Ties keep the highest index. An exact
		/// fit along an area's shorter side ends the scan early.
		/// </summary>
		private int getFreeAreaIndex(int width, int height)
		{
			IntegerRectangle best = mOutsideRectangle;
			int index = -1;
			
			int writeWidth = width + mPadding;
			int writeHeight = height + mPadding;
			
			int count = mFreeAreas.Count;
			
			for(int i = count-1; i >= 0; --i)
            {
				IntegerRectangle freeArea = mFreeAreas[i];
				
				if(freeArea.x < mPackedWidth || freeArea.y < mPackedHeight)
                {
                    if (freeArea.x < best.x && writeWidth <= freeArea.width && writeHeight <= freeArea.height)
                    {
                        index = i;

                        if (((writeWidth == freeArea.width && freeArea.width <= freeArea.height && freeArea.right < mWidth) || 
                             (writeHeight == freeArea.height && freeArea.height <= freeArea.width)))
                        {
                            break;
                        }
                        else
                        {
                            best = freeArea;
                        }
                    }
                }
                else if (freeArea.x < best.x && width <= freeArea.width && height <= freeArea.height)
                {
                    index = i;

                    if ((width == freeArea.width && freeArea.width <= freeArea.height && freeArea.right < mWidth) ||
                        (height == freeArea.height && freeArea.height <= freeArea.width))
                    {
                        break;
                    }
                    else
                    {
                        best = freeArea;
                    }
                }
            }

            return index;
        }

		private IntegerRectangle allocateRectangle(int x, int y, int width, int height)
		{
            // Used for allocating free areas
            return new IntegerRectangle(x, y, width, height);
        }

        private SortableSize allocateSize(int width, int height, int id)
        {
            // Used for allocating sprite sizes
            return new SortableSize(width, height, id);
        }

		/// <summary>
		/// right and bottom are computed once. Changing x, y, width or height later leaves them
		/// stale.
		/// </summary>
		public class IntegerRectangle
		{
			public int x;
			public int y;
			public int width;
			public int height;
			public int right; // x + width
			public int bottom; // y + height
			public int id;

			public IntegerRectangle(int x = 0, int y = 0, int width = 0, int height = 0)
			{
				this.x = x;
				this.y = y;
				this.width = width;
				this.height = height;
				this.right = x + width;
				this.bottom = y + height;
			}
		}

		public class Rectangle
		{
			public int x;
			public int y;
			public int width;
			public int height;
			
			public Rectangle(int x = 0, int y = 0, int width = 0, int height = 0)
			{
				this.x = x;
				this.y = y;
				this.width = width;
				this.height = height;
			}
		}
		
		public class SortableSize
		{
			public int width;
			public int height;
			public int id;

			public SortableSize(int width, int height, int id)
			{
				this.width = width;
				this.height = height;
				this.id = id;
			}
		}

        /// <summary>
        /// Runs only if at least one sprite was evicted. The survivors are re-queued in
        /// StoredSprite's own sort order and rewritten through the native plugin at their new
        /// spots. List.Sort throws if StoredSprite cannot be compared.
        /// </summary>
        private bool repackAtlas()
		{
			if( RemoveUnusedAssets() > 0) {
				// rebinning all will change the placement of images in the atlas remove
				// any written coords
				writtenCoords.Clear();
				
				reset( (int)ObjectSize.x, (int)ObjectSize.y, 0 );
				
				// for every sprite in storedSprites, rebin it
				List<StoredSprite> ordereredSprites = new List<StoredSprite>( storedSprites.Values );
				ordereredSprites.Sort();
				for( int i = 0; i < ordereredSprites.Count; i++ ) {
					ordereredSprites[i].sprite.isPacked = false;
					mInsertList.Add( ordereredSprites[i].sprite );
				}
				
				packRectangles();
				return true;
			}
			return false;
		}
		#endregion

		// for aiding with porting Spine to this new atlas system
		public void SetSpineTexInfo( StoredSprite p_StoredSprite, Vector2 p_Pivot, ref StarSpineTexture spineTex ) {
			spineTex = new StarSpineTexture();
			// calc the width and height in pixels of the texture in the atlas: uv's are wrapping starting at upper left going to lower right as: 
			// 0.0f - 1.0f tex space, the top of a sprite is flipped to the bottom and visa versa
			Vector2 p_SpriteSizeInPx = p_StoredSprite.sprite.verts[3] - p_StoredSprite.sprite.verts[0];
			Rect p_Box = new Rect( p_StoredSprite.sprite.uvs[2].x * parent.AtlasSize.x, p_StoredSprite.sprite.uvs[2].y * parent.AtlasSize.y, p_SpriteSizeInPx.x, p_SpriteSizeInPx.y );
			spineTex.AssetRect = p_Box;
			spineTex.TexRef = parent.atlasMaterial.mainTexture as Texture2D;
			spineTex.name = p_StoredSprite.sprite.name;
		}

		#region calculating sprite uv's to their coords
		// given the sprite's coordinates, set the UV's of a sprite
		private void SetSpriteUVsToCoordinates( SpriteCoordinates spriteCoordinates, SSpriteInfo sprite )
		{
			// coords are top-down, uv's are bottom-up; set the uv accordingly
			Texture2D tex = parent.atlasTexture;
			// take a pixel out of every uv so that there's no artifacts of other sprites showing up on the 
			//  sides of this one
			float padding = 1;
			// coords start from top-left going to bottom-right
			// uv's start from bottom-left to top-right
			
			// bottom-left
			sprite.uvs[0].x = (spriteCoordinates.x + padding) / tex.width;
			// Coords grow downward, so the bottom edge uses the larger y. For coords (64, 128, 32,
			// 32) on a 1024 texture, v is 159/1024 here and 129/1024 at the top. The float padding
			// keeps this division from being integer division.
			sprite.uvs[0].y = (spriteCoordinates.y + (spriteCoordinates.h - padding)) / tex.height;
			// bottom-right
			sprite.uvs[1].x = (spriteCoordinates.x + (spriteCoordinates.w - padding)) / tex.width;
			sprite.uvs[1].y = sprite.uvs[0].y;
			// top-left
			sprite.uvs[2].x = sprite.uvs[0].x;
			sprite.uvs[2].y = (spriteCoordinates.y + padding) / tex.height;
			// top right
			sprite.uvs[3].x = sprite.uvs[1].x;
			sprite.uvs[3].y = sprite.uvs[2].y;
		}
        #endregion

//---------
		#region general purpose auto-functions that should be replaced back by the AssetManager
		private void ResetAssetRef()
		{
			// start the refs at 0, they'll get the right values when the scene starting rolling again
			List<int> ssKeys = new List<int>( storedSprites.Keys );
			for( int i = 0; i < ssKeys.Count; i++ ) {
				storedSprites[ssKeys[i]].numRefs = 0;
			}
		}
		/// <summary>
		/// Counts can drop below zero, and RemoveUnusedAssets does not evict those sprites.
		/// </summary>
		private void LowerAssetRef()
		{
			// all of the outgoing scene's refs go down by one
			List<int> ssKeys = new List<int>( storedSprites.Keys );
			for( int i = 0; i < ssKeys.Count; i++ ) {
				storedSprites[ssKeys[i]].numRefs--;
			}
		}
		public void CloseScene( gtEvent fadeOutEvt = null )
		{
			inUse = false;
		}
		#endregion

		/// <summary>
		/// Zeroing every ref makes every sprite evictable. reset then discards the free areas the
		/// removals added and leaves one full-size area.
		/// </summary>
		public void ClearAtlas()
		{
			// to clear the atlas, remove all references to all sprites then make the remaining spaces available
			ResetAssetRef();
			RemoveUnusedAssets();
			reset( (int)ObjectSize.x, (int)ObjectSize.y, 0);
			
		}

        void OnDisable()
        {
            inUse = false;
        }
	}
}
