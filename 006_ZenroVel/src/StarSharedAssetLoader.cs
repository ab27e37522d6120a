/*
 * Builds a lookup of shared UI sprites keyed by the part of each sprite's lowercased name after
 * its last '-', read first from numbered Resources sheets and, in SetupUI, from a streaming asset
 * bundle. The first sprite stored for a key is kept, so sprites loaded later only fill keys that
 * are still missing. StarUIImage reads this table to assign sprites.
 */
using UnityEngine;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Objects;

public class StarSharedAssetLoader : MonoBehaviour
{
	[HideInInspector]
	public Sprite[] m_SharedSpritesList;

	[HideInInspector]
	public Dictionary<string, Sprite> m_UISprites = new Dictionary<string, Sprite>();
	public string m_UISheetName = "uiSheet_";
	public GameObject SHCPrefab;
	
	void Start()
	{
		string folder = "ui/"; 
		
		if(gtHelpers.GetIs2xDevice())
		{
			folder += "2x/";
		}
		else
		{
			folder += "1x/";
		}
		
		int index = 0;
		while(true)
		{
			// Sheets are read in order ui/2x/uiSheet_0, uiSheet_1 and so on (1x on other devices)
			// until a path yields no sprites, so the numbering must have no gaps.
			string sheetName = folder + m_UISheetName + index++;
			Sprite[] m_SharedSpritesList = Resources.LoadAll<Sprite>(sheetName);
			if ( m_SharedSpritesList.Length == 0 )
			{
				break;
			}

			for ( int i = 0; i < m_SharedSpritesList.Length; i++ )
			{
				string sprName = m_SharedSpritesList[i].name.ToLower();
				string[] splitName = sprName.Split(new char[]{'-'});
				if ( splitName.Length == 0 )
				{
					continue;
				}
				// For example "Button-Close" becomes the key "close"; a name with no '-' is used
				// whole.
				string hashName =  splitName[splitName.Length - 1];
				if ( !m_UISprites.ContainsKey(hashName) )
				{
					m_UISprites.Add( hashName, m_SharedSpritesList[i] );
				}
				else
				{
					/*We won't add if it already exists!      For preplacedprofiles!*/
				}
			}
		}
	}
	
	/*     Called from StarGameManager     */
	public void SetupUI()
	{
		/*    Copy Over Cached Sprites    */
		string shlb = "uiSheet_0";

		if(gtHelpers.GetIs2xDevice())
		{
			shlb += ".2x";
		}
		else
		{
			shlb += ".1x";
		}
		// The bundle is used only if it is a streaming asset and reports loaded right after the
		// load call; otherwise nothing is added.
		if ( StarAssetBundleManager.Instance.IsStreamingAsset(shlb) )
		{

			StarAssetBundleManager.Instance.LoadStreamingAssetBundle(shlb);

			//YieldWhileLoacle not caling because streaming asset
			if ( StarAssetBundleManager.Instance.IsAssetBundleLoaded(shlb) )
			{
				Sprite[] m_SharedSpritesList = StarAssetBundleManager.Instance.LoadSubAssets<Sprite>(shlb,
					"uiSheet_0");

				for ( int i = 0; i < m_SharedSpritesList.Length; i++ )
				{
					string sprName = m_SharedSpritesList[i].name.ToLower();
					string[] splitName = sprName.Split(new char[]{'-'});
					if ( splitName.Length == 0 )
					{
						continue;
					}
					string hashName =  splitName[splitName.Length - 1];
					if ( !m_UISprites.ContainsKey(hashName) )
					{
						m_UISprites.Add( hashName, m_SharedSpritesList[i] );
					}
					else
					{
						/*We won't add if it already exists!      For preplacedprofiles!*/
					}
				}
			}
		}
	}
}
