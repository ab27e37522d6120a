/*
 * Base class for shop screens. Subclasses supply Init. This class shows and hides the
 * object-select panel, turns off a configurable set of scene objects while the shop is open, moves
 * a category highlight between buttons, and raises the inspector events. Awake finds a child named
 * ObjectSelect and caches it, and Show, Open and Close all use that cached object. Start
 * subscribes to player-spawn events so the spawned player object is kept for subclasses, and
 * OnDestroy removes that subscription.
 */
using UnityEngine;
using UnityEngine.Events;
using pellaNo;
using pellaNo.Manager;
using UnityEngine.UI;
using AppProtos;

public abstract class ShopController : MonoBehaviour {
	public IHudManagerView Hud { get; set; }

	public class CardData {
		public string asset_name;
		public int price_1;
		public string currency_type_1;
		public int price_2;
		public string currency_type_2;
		public string asset_category;
		public string asset_subcategory;
		public int level_requirement;
		public bool featured;
		public int style;
		public string brand;
		/// <summary>
		/// A card counts as free only when both price slots are zero; the currency types are not
		/// checked.
		/// </summary>
		public bool IsFree { get { return price_1 == 0 && price_2 == 0; } }
	}
	
	protected bool showing;
	
	public GameObject cardsParent;
	public Image MajorCategorySelectionHighlight;
	
	[Header("Objects disabled during shop")]
	public GameObject[] ObjectsToDisableDuringShop;
	public StarScrollListUI scrollList;

    // events to show in the editor
	[Header("Events to show in the editor")]
	public UnityEvent OnShow;
	public UnityEvent OnHide;
	public UnityEvent OnOpen;
	public UnityEvent OnClose;
	public UnityEvent OnFinalClose;
	public CardSelectionEvent OnSelected;
    
	protected GameObject objectSelectUI;
	protected GameObject playerObject;
	/// <summary>
	/// Defaults to 1. Awake replaces it with the highlight's starting index among its siblings, so
	/// the highlight keeps the same draw order after it is moved to a new parent.
	/// </summary>
	protected int majorCategorySelectionHighlightSiblingIndex = 1;

    public bool shopEnabled = true;
	
	void Start(){
		if (gtGameManager.instance != null) {
			gtGameManager.instance.EventHandler.AddCallback(EPlayerSpawn_Type.PlayerSpawn, OnPlayerSpawn);
		}
		Init();
	}
	
	protected virtual void Awake() {
		var objectSelect = transform.FindChild("ObjectSelect");
		if(objectSelect == null)
			return;
		
		objectSelectUI = objectSelect.gameObject;
		
		if(MajorCategorySelectionHighlight != null) {
			majorCategorySelectionHighlightSiblingIndex = MajorCategorySelectionHighlight.transform.GetSiblingIndex();
		}
    }
	
	protected virtual void OnDestroy() {
		if (gtGameManager.instance != null) {
			gtGameManager.instance.EventHandler.RemoveCallbacks(EPlayerSpawn_Type.PlayerSpawn, OnPlayerSpawn);
		}
	}

	protected abstract void Init();
	
	public void MoveMajorSelectionToObject(GameObject parentObject) {
		if(MajorCategorySelectionHighlight != null) {
			MajorCategorySelectionHighlight.transform.SetParent(parentObject.transform);
			MajorCategorySelectionHighlight.transform.localPosition = Vector3.zero;
			MajorCategorySelectionHighlight.transform.localScale = Vector3.one;
			// Position and scale are reset so the highlight sits at the new parent's origin at
			// unit size. The recorded sibling index puts it on the same layer it had under its
			// first parent.
			MajorCategorySelectionHighlight.transform.SetSiblingIndex(majorCategorySelectionHighlightSiblingIndex);
		}
	}
	
	public virtual void Show(bool show) {
		objectSelectUI.SetActive(show);
		
		if (show && showing == false)
			OnShow.Invoke();
		else if (show == false && showing == true)
			OnHide.Invoke();
		
	}
	
	public virtual void Open(object userObj) {
		objectSelectUI.SetActive(true);

		foreach(GameObject item in ObjectsToDisableDuringShop) {
			if(item != null) {
				item.SetActive(false);
			}
		}
		
		OnOpen.Invoke();
	}
	
	public virtual void Close() {
		objectSelectUI.SetActive(false);
		foreach(GameObject item in ObjectsToDisableDuringShop) {
			if(item != null) {
				item.SetActive(true);
			}
		}
		
		OnClose.Invoke();
	}
	
	private void OnPlayerSpawn(gtEvent _event) {
        // The spawn event's user data is cast directly to a GameObject, and the cast throws if the
        // data is any other type.
        playerObject = (GameObject)_event.UserData;
	}
}
