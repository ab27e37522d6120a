/*
 * Manages a static pool of atlas slots (AtlasObject) built from TextureAtlasInfo configs, plus
 * pixel-format mapping and image-size math. Initialize builds one TextureAtlas per config in play
 * mode and gathers all their slots into one list. It hooks a pre-scene-change callback that frees
 * every slot, and reserves the slots named store, special and overflow. Callers claim slots by
 * name or take any free unreserved slot. Sprite lookups record the asking spine component in the
 * slot's atlasRef, so that deallocating, or clearing with reassign, can ask those components to
 * rebuild their customizations. Initialize must run before the methods that index atlasObjects
 * without a null check.
 */
using pellaNo.Objects;
using pellaNo.Rendering;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace pellaNo.Manager
{
    /// <summary>
    /// Per-atlas configuration; the defaults give a 1024 by 1024 RGBA_4444 atlas, and splitAtlas is
    /// passed through to TextureAtlas.
    /// </summary>
    [Serializable]
    public class TextureAtlasInfo
    {
        public bool splitAtlas;
        [HideInInspector]
        public bool showAtlas;
        public string atlasName = string.Empty;
        public Vector2 size = new Vector2(1024f, 1024f);
        public AtlasManager.blPixelFormat pixelFormat = AtlasManager.blPixelFormat.RGBA_4444;
    }

    public static class AtlasManager
    {
        #region Public-Data

        /// <summary>
        /// The numeric values are fixed here, not consecutive; the helpers below map them to Unity
        /// formats, names and bit depths.
        /// </summary>
        public enum blPixelFormat
        {
            RGB_888 = 1,   // opaque RGB 888 format
            RGBA_8888 = 2,   // RGB 888 + 8 bit alpha
            RGBA_4444 = 5,   // 4 bit per channel, including alpha.
        }
        #endregion
        /// <summary>
        /// The configs as given to Initialize, index-aligned with atlasesTextureObjects.
        /// </summary>
        static TextureAtlasInfo[] textureAtlases;
        static TextureAtlas[] atlasesTextureObjects;
        /// <summary>
        /// All slots of all atlases in one list, atlas by atlas; every lookup takes the first match
        /// in this order.
        /// </summary>
        static List<AtlasObject> atlasObjects;

        public static void Initialize(TextureAtlasInfo[] _textureAtlases)
        {
            textureAtlases = _textureAtlases;
            atlasesTextureObjects = new TextureAtlas[textureAtlases.Length];
            atlasObjects = new List<AtlasObject>();

            for (int i = 0; i < textureAtlases.Length; i++)
            {
                // The array was just allocated, so only play mode decides; outside it no slots are
                // created and atlasObjects stays empty.
                if (atlasesTextureObjects[i] == null && Application.isPlaying)
                {
                    // Both branches build the atlas the same way; on 2x devices the atlas is
                    // additionally flagged with Is2xMode.
                    if (gtHelpers.GetIs2xDevice())
                    {
                        atlasesTextureObjects[i] = new TextureAtlas(textureAtlases[i].atlasName, textureAtlases[i].size, textureAtlases[i].pixelFormat,  textureAtlases[i].splitAtlas);
                        atlasesTextureObjects[i].Is2xMode = true;
                    }
                    else
                    {
                        atlasesTextureObjects[i] = new TextureAtlas(textureAtlases[i].atlasName, textureAtlases[i].size, textureAtlases[i].pixelFormat,  textureAtlases[i].splitAtlas);
                    }

                    atlasObjects.AddRange(atlasesTextureObjects[i].atlasObjectList);
                }
            }

            // Every scene change will free all slots through SceneClear.
            StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.PreSceneChange, SceneClear);
            ReserveAtlases();
        }
        static void ReserveAtlases()
        {
            if (gtGameManager.instance)
            {
                if (atlasObjects != null)
                {

                    for (int i = 0; i < atlasObjects.Count; i++)
                    {
                        // Reservation goes by the fixed texName and excludes a slot from
                        // AllocateAtlas only; GetAtlasByName and GetOverflowAtlas can still claim
                        // it, and ClearAtlases leaves the flag set.
                        if (atlasObjects[i].texName == "store"
                            || atlasObjects[i].texName == "special"
                            || atlasObjects[i].texName == "overflow")
                        {
                            atlasObjects[i].reserved = true;
                        }
                    }
                }
            }
        }

        static void SceneClear(gtEvent fadeOutEvt = null)
        {
            ClearAtlases();
        }

        public static AtlasObject GetAtlasByName(string _atlasContentsName)
        {
            if (atlasObjects != null)
            {
                for (int i = 0; i < atlasObjects.Count; i++)
                {
                    // A slot matches on its current AtlasName or its fixed texName, and matching
                    // claims it. It is marked in use and renamed to the query, so asking for
                    // "store" names the store slot "store".
                    if (atlasObjects[i].AtlasName == _atlasContentsName || atlasObjects[i].texName == _atlasContentsName)
                    {
                        atlasObjects[i].AtlasName = _atlasContentsName;
                        atlasObjects[i].inUse = true;
                        return atlasObjects[i];
                    }
                }
            }

            return null;
        }

        public static string GetAtlasNames()
        {
            string ret = string.Empty;
            if (atlasObjects != null)
            {
                for (int i = 0; i < atlasObjects.Count; i++)
                {
                    // Each name is written as " name,", so slots "a" and an empty one give " a,
                    // ,".
                    ret += " " + atlasObjects[i].AtlasName + ",";
                }
            }

            return ret;
        }

        public static AtlasObject AllocateAtlas(string newAtlasName)
        {
            if ( gtGameManager.instance)
            {
                if (atlasObjects != null)
                {
                    for (int i = 0; i < atlasObjects.Count; i++)
                    {
                        // The first free, unreserved slot in list order is wiped and renamed; null
                        // means none is free or no game manager exists.
                        if (!atlasObjects[i].inUse && !atlasObjects[i].reserved)
                        {
                            atlasObjects[i].inUse = true;
                            atlasObjects[i].ClearAtlas();
                            atlasObjects[i].AtlasName = newAtlasName;
                            return atlasObjects[i];
                        }
                    }
                }
            }

            return null;
        }

        public static void DeallocateAtlas(string newAtlasName)
        {
            if ( gtGameManager.instance)
            {
                if (atlasObjects != null)
                {
                    for (int i = 0; i < atlasObjects.Count; i++)
                    {
                        // Only the first matching slot is released. Its contents are cleared
                        // before UpdateReferenced runs, which then sees the old AtlasName still
                        // set. atlasRef is kept, unlike in ClearAtlas.
                        if (atlasObjects[i].AtlasName == newAtlasName || atlasObjects[i].texName == newAtlasName)
                        {
                            atlasObjects[i].inUse = false;
                            atlasObjects[i].ClearAtlas();
                            UpdateReferenced(atlasObjects[i]);
                            atlasObjects[i].AtlasName = string.Empty;

                            return;
                        }
                    }
                }
            }
        }

        public static AtlasObject GetOverflowAtlas()
        {
            if (atlasObjects != null)
            {
                for (int i = 0; i < atlasObjects.Count; i++)
                {
                    // Same claiming rule as GetAtlasByName for "overflow", but with no
                    // game-manager check.
                    if (atlasObjects[i].AtlasName == "overflow" || atlasObjects[i].texName == "overflow")
                    {
                        atlasObjects[i].AtlasName = "overflow";
                        atlasObjects[i].inUse = true;
                        return atlasObjects[i];
                    }
                }
            }

            return null;
        }

        public static bool Exists(string newAtlasName)
        {
            if (gtGameManager.instance)
            {
                if (atlasObjects != null)
                {
                    for (int i = 0; i < atlasObjects.Count; i++)
                    {
                        // Same matching as GetAtlasByName, but without claiming or renaming the
                        // slot.
                        if (atlasObjects[i].AtlasName == newAtlasName || atlasObjects[i].texName == newAtlasName)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Get StoredSprite by spriteNam
        /// </summary>
        /// <param name="spriteName">Sprite Attachment Name</param>
        /// <param name="spineChar">reference to SpineCharacterComponent that gets bound to the atlas holding the sprite</param>
        /// <param name="texName">Not used</param>
        /// <returns>Returns StoredSprite if found</returns>
        public static StoredSprite GetStoredSpriteByName(string spriteName, StarSpineComponent spineChar, string texName = "")
        {
            // spineChar must be non-null. Every slot is searched, free ones included, and the
            // component is bound to the slot holding the sprite, once per GameObject instance ID.
            int instanceId = spineChar.gameObject.GetInstanceID();
            for (int i = 0; i < atlasObjects.Count; i++)
            {
                var storedSprite = atlasObjects[i].GetStoredSpriteByName(spriteName);
                if (storedSprite != null)
                {
                    if (!atlasObjects[i].atlasRef.ContainsKey(instanceId))
                    {
                        atlasObjects[i].atlasRef.Add(instanceId, spineChar);
                    }

                    return storedSprite;
                }
            }

            return null;
        }

        /// <summary>
        /// Get StoredSprite by spriteName and atlasName
        /// </summary>
        /// <param name="spriteName">Sprite Attachment Name</param>
        /// <param name="atlasName">Search only atlas by atlas name</param>
        /// <param name="spineChar">Bind to SpineCharacterComponent; atlasName has priority</param>
        /// <returns>Return StoredSprite</returns>
        public static StoredSprite GetStoredSpriteByName(string spriteName, string atlasName, StarSpineComponent spineChar)
        {
            // The slot is claimed by GetAtlasByName even when the sprite turns out to be missing.
            AtlasObject atlas = GetAtlasByName(atlasName);
            int instanceId = spineChar.gameObject.GetInstanceID();
            if (atlas != null)
            {
                var storedSprite = atlas.GetStoredSpriteByName(spriteName);
                if (storedSprite != null)
                {
                    if (!atlas.atlasRef.ContainsKey(instanceId))
                    {
                        atlas.atlasRef.Add(instanceId, spineChar);
                    }

                    return storedSprite;
                }
            }

            return null;
        }

        public static void ClearAtlas(string atlasName, bool reassign = false, StarSpineComponent spineRef = null)
        {
            for (int i = 0; i < atlasObjects.Count; i++)
            {
                // Only AtlasName is compared, not texName, and every matching slot is reset, not
                // just the first.
                if (atlasObjects[i].AtlasName == atlasName)
                {
                    atlasObjects[i].ClearAtlas();
                    if (reassign)
                    {
                        // Components are refreshed while their binding still exists; the binding
                        // is dropped on the next line.
                        UpdateReferenced(atlasObjects[i]);
                    }
                    atlasObjects[i].atlasRef.Clear();
                    atlasObjects[i].inUse = false;
                    atlasObjects[i].AtlasName = string.Empty;
                }
            }
        }

        //atm we only need to clear atlases on scene change
        public static void ClearAtlases()
        {
            // All slots are freed without UpdateReferenced, so bound components are not refreshed,
            // and reserved flags survive.
            for (int i = 0; i < atlasObjects.Count; i++)
            {
                atlasObjects[i].inUse = false;
                atlasObjects[i].atlasRef.Clear();
                atlasObjects[i].ClearAtlas();
                atlasObjects[i].AtlasName = string.Empty;
            }

        }

        static void UpdateReferenced(AtlasObject atlas)
        {
            foreach (int instanceId in atlas.atlasRef.Keys)
            {
                // Components whose AtlasID already equals the slot's current name are skipped; the
                // rest re-apply their current customizations.
                if (atlas.AtlasName != atlas.atlasRef[instanceId].AtlasID)
                {
                    try
                    {
                        atlas.atlasRef[instanceId].UpdateCustomizations(atlas.atlasRef[instanceId].GetCurrentCustomizations(), false, true);
                    }
                    catch (Exception e)
                    {
                        // Each failure is logged and the loop moves on to the other components.
                        Debug.LogException(e);
                    }
                }
            }
        }
        #region static-functions-are-bad!

        public static TextureAtlasInfo GetAtlasInfoByName(string atlasName)
        {
            // Looks in the game manager's config array, creating the manager first if needed; a
            // name that matches no config returns null.
            if (!gtGameManager.instance)
            {
                gtGameManager.CreateGameManager();
            }

            for (int i = 0, end = gtGameManager.instance.textureAtlases.Length; i < end; i++)
            {
                if (gtGameManager.instance.textureAtlases[i].atlasName == atlasName)
                {
                    return gtGameManager.instance.textureAtlases[i];
                }
            }
            return null;
        }

        // Convert functions.  All conversions are done from the blPixelFormat to the PLATFORM blPixelFormat, or from the platform blPixelFormat.
        // Note that these functions do not do any actual pixel conversion;  They are only used for computing intermediate buffer size.
        public static AtlasManager.blPixelFormat UnityTexFmtToBLPixFmt(TextureFormat inputFormat)
        {
            // Unity formats not listed map to RGBA_8888.
            switch (inputFormat)
            {
                case TextureFormat.RGB24:
                    return AtlasManager.blPixelFormat.RGB_888;
                case TextureFormat.RGBA4444:
                    return AtlasManager.blPixelFormat.RGBA_4444;
                case TextureFormat.RGBA32:
                    return AtlasManager.blPixelFormat.RGBA_8888;
                default:
                    return AtlasManager.blPixelFormat.RGBA_8888;
            }
        }

        public static TextureFormat BLPixFmtToUnityTexFmt(AtlasManager.blPixelFormat inputFormat)
        {
            // Unknown values fall back to RGBA32.
            switch (inputFormat)
            {
                case AtlasManager.blPixelFormat.RGB_888:
                    return TextureFormat.RGB24;
                case AtlasManager.blPixelFormat.RGBA_4444:
                    return TextureFormat.RGBA4444;
                case AtlasManager.blPixelFormat.RGBA_8888:
                    return TextureFormat.RGBA32;
                default:
                    return TextureFormat.RGBA32;
            }
        }

        public static int CalculateImageDataSize(AtlasManager.blPixelFormat pixFmt, int width, int height)
        {
            // For RGB_888 at width 5 and height 10, the row is 24*5/8 = 15 bytes, aligned to 16,
            // giving 160 bytes.
            return CalculatePixelRowStride(pixFmt, width) * height;
        }

        public static void Cleanup()
        {
            if (atlasObjects == null || atlasObjects.Count < 1)
            {
                return;
            }

            for (int i = 0; i < atlasObjects.Count; i++)
            {
                // Slots sharing one parent visit the same material again; Unity's bool test is
                // false for a destroyed object, so it is destroyed only once.
                if (atlasObjects[i].parent.AtlasMaterial)
                {
                    if (atlasObjects[i].parent.AtlasMaterial.mainTexture)
                    {
                        UnityEngine.Object.DestroyImmediate(atlasObjects[i].parent.AtlasMaterial.mainTexture);
                    }
                    UnityEngine.Object.DestroyImmediate(atlasObjects[i].parent.AtlasMaterial);
                }
            }
        }

        public static string GetPixelFormatString(AtlasManager.blPixelFormat pixelFormat)
        {
            switch (pixelFormat)
            {
                case AtlasManager.blPixelFormat.RGB_888:
                    return "rgb_888";
                case AtlasManager.blPixelFormat.RGBA_4444:
                    return "rgba_4444";
                case AtlasManager.blPixelFormat.RGBA_8888:
                    return "rgba_8888";
                default:
                    // Any value outside the three formats gives "invalid".
                    return "invalid";
            }
        }
        #endregion // static-functions-suck!


        #region helpers
        static int CalculateBitsPerPixel(AtlasManager.blPixelFormat pixFmt)
        {
            switch (pixFmt)
            {
                case AtlasManager.blPixelFormat.RGBA_4444:
                    return 16;

                case AtlasManager.blPixelFormat.RGB_888:
                    return 3 * 8;

                case AtlasManager.blPixelFormat.RGBA_8888:
                    return 4 * 8;

                default:
                    // An unknown format counts as 0 bits, so the row stride and image size come
                    // out 0.
                    return 0;
            }
        }

        static int BlWordAlignOffset(int currOffsetInBytes)
        {
            // Rounds up to a multiple of 4 by adding 3 and masking with -4, whose low two bits are
            // zero: 15 becomes 16, and 16 stays 16.
            return (currOffsetInBytes + ((1 << 2) - 1)) &
                     (-(1 << 2));
        }

        static int CalculatePixelRowStride(AtlasManager.blPixelFormat pixFmt, int width)
        {
            // Multiplying before dividing keeps 4-bit widths exact: RGBA_4444 at width 3 is 48/8 =
            // 6 bytes, then aligned to 8.
            int lineWidthInBytes = CalculateBitsPerPixel(pixFmt) * width / 8;
            int stride = BlWordAlignOffset(lineWidthInBytes);
            return (stride);
        }
        #endregion


    }
}
