/*
 * Declares the game's enumerations for audio mixing, error codes, character facing, clothing and
 * furniture catalogs, HUD parts, quests, ads, sign-in providers, dialog boxes and sound triggers.
 * Most members take implicit values counting up from zero in declaration order, so inserting a
 * member renumbers every later one and breaks any stored or transmitted number. Several enums end
 * in a count member equal to the number of real values before it.
 */
using System;

/// <summary>
/// The six distinct values run 0 to 5; the two aliases below share value 5 with WEIGHTED_AVG, so a
/// switch cannot have separate case labels for them, and ToString on value 5 may give any of the
/// three names.
/// </summary>
public enum AudioMergeType
{
	AVERAGE,
	SPECIAL,
	CLAMP,
	JUSTA,
	JUSTB,
	WEIGHTED_AVG,
	// The names the mixer code uses for the weighted mix, where the vocal weight fades the base layer back.
	Weighted = WEIGHTED_AVG, BASELAYERFADEBACK = WEIGHTED_AVG,
}

/// <summary>
/// kSuccess is 0, so an uninitialised or default BlErrorCode reads as success; a failure must be
/// assigned one of the later codes explicitly.
/// </summary>
public enum BlErrorCode
{
	kSuccess,
	kUnknownError,
	kOutOfMemory,
	kOutOfSpace,
	kBadOperation,
	kEndOfFile,
	kNotBlFile,
	kBadDataCode,
	kBadVersion,
	kBadHash,
	kReadFailed,
	kBadHandle,
	kBadData,
	kItemNotFound,
	kNetworkError,
	kNetworkError_BadResponse,
	kNetworkError_404,
	kMalformedUrl,
	kHostNotFound,
	kNetworkError_Timeout,
	kNetworkError_SocketDied,
	kFileTooOld,
	kBadTimestamp,
	kDuplicate,
	kIAPReceiptIsBogus,
	kFatalError,
	kAtlasSize,
	kIndexOutOfBounds,
	kBadSerializeSection,
	kBadObjectType,
	kFileNotFound,
	kBufferBusy,
	kParameterNotFound,
	kWrongCommandType,
}

/// <summary>
/// Bits start at 2, so no member has value 0 and default(CharacterOrientation) matches no name;
/// diagonals are bit unions, e.g. UpLeft = 2 | 8 = 10, so testing a direction needs (value &amp;
/// Left) != 0 rather than ==.
/// </summary>
[Flags]
public enum CharacterOrientation
{
	Up = 2,
	Down = 4,
	Left = 8,
	Right = 16,
	UpLeft = Up | Left,
	UpRight = Up | Right,
	DownLeft = Down | Left,
	DownRight = Down | Right,
}

public enum CharacterTestEditorMode
{
	DresserCreate,
	DresserEdit,
	CharacterSetup,
}

public enum ClothingMajorCategory
{
	Face,
	Hairs,
	Shirts,
	Pants,
	Shoes,
	Accessories,
	Instrument,
	/// <summary>
	/// Equals 7, the count of categories Face through Instrument, so it can size arrays indexed by
	/// category.
	/// </summary>
	NumCategories,
}

public enum ClothingMinorCategory
{
	Faces,
	Hair,
	Eyes,
	Lips,
	Nails,
}

public enum ClothingSource
{
	Store,
	CharacterData,
}

/// <summary>
/// Nine pivots in row-major order on a 3 by 3 grid, so value = row * 3 + column, e.g. Center = 1 *
/// 3 + 1 = 4 and BottomRight = 8.
/// </summary>
public enum DialogPivot
{
	TopLeft,
	TopCenter,
	TopRight,
	MiddleLeft,
	Center,
	MiddleRight,
	BottomLeft,
	BottomMiddle,
	BottomRight,
}

public enum EChatType
{
	Public,
	Private,
}

public enum EColorSelect
{
	OnColorSelect,
}

public enum FurnitureMajorCategory
{
	Appliance,
	Decor,
	Seat,
	Furniture,
	FloorWall,
	Pets,
	/// <summary>
	/// Equals 6, the count of categories Appliance through Pets.
	/// </summary>
	NumCategories,
}

public enum FurnitureMinorCategory
{
	Bundle,
	TelrotecBrand,
	Event,
}

public enum GoalUIState
{
	Closed,
	Open,
	Closing,
	Opening,
}

/// <summary>
/// Used as the key for the HUD manager's per-element visibility and enabled calls.
/// </summary>
public enum HudElements
{
	Cred,
	Currencies,
	Cash,
	Crowns,
	Energy,
	Fans,
	Sales,
	Travel,
	Objectives,
	Clothing,
	Crib,
	QuickChat,
	BeatbookBtn,
	ChatLog,
	ChatToggleButton,
	ChatPanel,
	EventButtons,
	/// <summary>
	/// Equals 17, one past the last real element, so loops over elements stop before it.
	/// </summary>
	NumElements,
}

public enum HudObjectiveStatus
{
	Incomplete,
	Complete,
	Hidden,
}

public enum IAPEngagementType
{
	NONE,
	OVERLAY,
	END_CARD,
	AUTOMATIC,
}

public enum MarkerTypes
{
	Task,
	Crew,
}

/// <summary>
/// Seven positions, unlike DialogPivot's nine: there are no middle-left or middle-right slots, so
/// equal names do not share equal numbers across the two enums.
/// </summary>
public enum MoPubAdPosition
{
	TopLeft,
	TopCenter,
	TopRight,
	Centered,
	BottomLeft,
	BottomCenter,
	BottomRight,
}

public enum MoPubLocationAwareness
{
	TRUNCATED,
	DISABLED,
	NORMAL,
}

public enum TelrotecObjectiveStatus
{
	Incomplete,
	Complete,
	Failed,
	Hidden,
}

public enum ProjectType
{
	Professional,
	Promo,
	Social,
}

public enum QuestObjectiveTypes
{
	Normal,
	Project,
	SocialProject,
	Rush,
	Timer,
}

public enum QuestSkinType
{
	Current,
	Normal,
	Mission,
	Weekend,
}

public enum ThirdPartyType
{
	NONE,
	GOOGLE,
	APPLE,
	FACEBOOK,
}

[Serializable]
public enum VariableTypes
{
	text,
	integer,
	fPoint,
	boolean,
}

public enum dialogBoxSizeType
{
	Normal,
	Small,
}

public enum dialogBoxSkinType
{
	Normal,
	Shout,
}

public enum dialogBoxType
{
	Floating,
	CharacterOnLeft,
	CharacterOnRight,
}

public enum sfxTriggerEvent
{
	OnConvoAppear,
	OnConvoNext,
	OnConvoClose,
	OnBuildingTransition,
	OnCurrencyCollect,
	OnTaskBubble,
	OnTaskBubbleComplete,
	OnLevelUp,
	OnTweeterOpen,
	OnGenreWheel,
	OnHuntPeck,
	OnSFXQuestEvent,
	OnTextCharacterLimit,
	OnChatSent,
	OnChatReceived,
	OnChatLogOpen,
	OnChatLogClose,
	OnMessDelete,
	OnTapXp,
	OnTapSC,
	OnTapHC,
	OnTapEnergy,
	OnTapStyle,
	OnTapProfProject,
	OnTapSocProject,
	OnDooberSpawn,
	OnTweeterClose,
	OnProjectStart,
	OnProfProjectComplete,
	OnProfProjectCompleteStar,
	OnSocProjectComplete,
	OnSocProjectCompleteStar,
	OnRBProjectComplete,
	OnTaskOpen,
	OnTaskFill,
	OnStoreSelectTab,
	OnStoreSelectItem,
	OnStoreSelectLocked,
	OnStorePurchaseSC,
	OnStorePurchaseHC,
	OnTapUndo,
	OnPhoneSlideOpen,
	OnPhoneSlideClose,
	OnPhoneAppAppear,
	OnPhoneRing,
	OnQuestSlideOpen,
	OnQuestSlideClose,
	OnObjectiveComplete,
	OnQuestSelectOpen,
	OnQuestSelectClose,
	OnQuestPinNew,
	OnUnlockQuest,
	OnDialogueIndicatorTap,
	OnDialogueShoutSpawn,
	OnDialogueSelect,
	OnDialogueClose,
	OnDialogueTap,
	OnDialogueResponseSpawn,
	OnDialogueResponseSC,
	OnDialogueResponseHC,
	OnDialogueResponseEnergy,
	OnLocationSelect,
	OnLocationExit,
	OnTravelMenuOpen,
	OnTravelMenuClose,
	OnTravelMenuSwitch,
	OnConfirm,
	OnToggle,
	OnTapPlay,
	OnCancel,
	OnPopupSpawn,
	OnRankUp,
	OnCounterUp,
	OnRelationshipMeterFill,
	OnRelationshipMeterLevelup,
	OnShowHint,
	OnQuestComplete,
	OnRaplibSelect,
	OnVOQuestEvent,
	OnSongSalesStarConvert,
	OnSongSalesCounterLoop,
	OnSongSalesCounterLoopEnd,
	OnVideoPlay,
	OnVideoStop,
	OnHangoutComplete,
	OnRelationshipLevelUp,
	OnObjectiveCompleteStinger,
	OnPromoProjectComplete,
	OnProfProjectCompleteStarFinal,
	OnFanCounterUp,
	OnFanCounterDown,
	OnRotate,
	OnPlaceFurniture,
	OnTalkShowNightIntro,
	OnTalkShowDayIntro,
	OnChatPrivateMessageSent,
	OnChatPrivateMessageReceived,
	EventSFX,
	VO,
	/// <summary>
	/// Count equals 99, the number of triggers above it; new triggers go before it.
	/// </summary>
	Count,
}

public enum stChatEventType
{
	Opened,
	Closed,
}
