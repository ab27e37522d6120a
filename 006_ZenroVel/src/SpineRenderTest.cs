/*
 * Spawns a display character, applies a default customization from the NPC asset list, and has the
 * shared spine renderer snapshot it into a RawImage; ShowFront and ShowBack act on the last
 * spawned character.
 */
using UnityEngine;
using Spine.Unity;
using Spine;
using UnityEngine.UI;
using pellaNo;

public class SpineRenderTest : MonoBehaviour {

	public StarSpineRenderer spineRenderer;

	public RawImage targetImage;

	public StarDisplayCharacterSpawner charSpawner;

	private TelrotecDisplayCharacterController ndcc;

	private StarNPCPrefabManager prefabManager;

	void Start () 
	{
		prefabManager = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>();
	}
	
	void Update () 
	{

	}

	public void ShowFront()
	{
		// Once the renderer finishes a snapshot it destroys the character, after which Unity's
		// null check on ndcc is true and this does nothing.
		if(ndcc != null)
		{
			ndcc.ShowFront();
		}
	}

	public void ShowBack()
	{
		if(ndcc != null)
		{
			ndcc.ShowBack();
		}
	}

	public void TestGirl()
	{
		if(ndcc != null)
		{
			Destroy(ndcc.gameObject);
		}

		ndcc = charSpawner.Spawn(StarDisplayCharacterSpawner.SpawnableCharacters.Girl);

		CustomizationData customization = prefabManager.npcAssetList.NpcList[1].DefaultCustomization;
		
		// Reset stops pending renders and destroys every character the renderer still tracks.
		spineRenderer.Reset ();
		spineRenderer.RenderNewSpineToImage (ndcc, "", customization ,targetImage, null);
	}

	public void TestBoy()
	{
		if(ndcc != null)
		{
			Destroy (ndcc.gameObject);
		}

		ndcc = charSpawner.Spawn(StarDisplayCharacterSpawner.SpawnableCharacters.Guy);

		CustomizationData customization = prefabManager.npcAssetList.NpcList[31].DefaultCustomization;
		
		spineRenderer.Reset ();
		spineRenderer.RenderNewSpineToImage (ndcc, "", customization ,targetImage, null);
	}
}
