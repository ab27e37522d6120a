/*
 * Finds a ScriptableObject by name, trying asset bundles when asked, then Resources under
 * ScriptableObjects, then falling back to the given object.
 */
using UnityEngine;

namespace pellaNo.Objects {
	public class gtScriptableObjectHelper {
        public static T LoadScriptableObject<T>( string assetName, T asset, bool checkAssetBundles = false ) where T : ScriptableObject {
            string savePath = gtHelpers.PathCombine("ScriptableObjects",assetName);
            
            // try asset bundles
            T resource = null; 
            
            if ( checkAssetBundles ) {
                resource = pellaNo.Manager.AssetBundleManager.LoadFile<T>( assetName );
            }
            
            // try resources folder within asset
            if ( !resource ) {
                // Reached when no bundle was tried or it gave nothing; Unity's object truth test
                // also treats a destroyed object as missing.
                resource = (T)Resources.Load( savePath );
            }
            
            // if nothing was found, create new one
            if ( !resource ) {
                resource = CreateScriptableObject(@"ScriptableObjects",assetName,asset);
            }
            
            return resource;
        }

		/// <summary>
		/// Neither name is used and nothing is saved: returns the given asset, or a new T when it
		/// is null.
		/// </summary>
		public static T CreateScriptableObject<T>(string folderName, string assetName, T asset) where T : ScriptableObject {
			if ( asset == null ){
				asset = ScriptableObject.CreateInstance<T>();
			}
			T instance = asset;
			
			return instance;
		}
	}
}
