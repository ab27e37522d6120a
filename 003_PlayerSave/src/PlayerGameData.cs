/*
 * Holds one player's saved game state as a protobuf-net contract. It covers profile text, level
 * and currency counters, dialog and setting flags, and lists of nested records, and each member is
 * bound to a fixed field number. Each scalar member has a backing field whose initial value
 * matches its DefaultValue attribute, so a value left at that default is not written and reads
 * back from the initializer. Each collection member exposes only a getter over a readonly list,
 * and deserialization fills that list in place. Fields that the contract does not declare are kept
 * in the extension object, so they survive a load and re-save.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace PlayerSave
{
	/// <summary>
	/// The contract name and every tag number below identify data already on disk. Renumbering a
	/// member or reusing a retired tag makes existing saves decode into the wrong member.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PlayerGameData")]
	public class PlayerGameData : IExtensible
	{
		/// <summary>
		/// Starts as the empty string to match DefaultValue(""). A player whose name was never set
		/// adds no bytes for this field.
		/// </summary>
		private string _firstName = string.Empty;
		
		private string _lastName = string.Empty;
		
		/// <summary>
		/// Starts false like every bool here, so only a true value is written.
		/// </summary>
		private bool _isBoy;
		
		/// <summary>
		/// These int counters use TwosComplement, which is a plain varint and not zigzag. A value
		/// of 0 is skipped, 5 takes one byte and 300 takes two, but any negative value costs ten
		/// bytes.
		/// </summary>
		private int _curLevel;
		
		private int _highestRankAchieved;
		
		private int _curXP;
		
		private int _cash;
		
		private int _prem;
		
		private int _thirdCurrency;
		
		private int _curEnergy;
		
		private int _curInsp;
		
		private int _curStyle;
		
		/// <summary>
		/// Written as a fixed four-byte float whatever its value, except that 0 is skipped because
		/// it equals DefaultValue(0F).
		/// </summary>
		private float _curFame;
		
		/// <summary>
		/// Stored as an unsigned varint, so small values stay short on the wire. This class sets no
		/// unit or range for it.
		/// </summary>
		private ulong _energyTime;
		
		private int _timesMonetized;
		
		private int _totalRevenue;
		
		/// <summary>
		/// Like curFame, this is a fixed four-byte float and is omitted when it is exactly 0.
		/// </summary>
		private float _gameTime;
		
		private int _todosClomplete;
		
		private int _projectsComplete;
		
		private int _realFriends;
		
		/// <summary>
		/// Readonly, so the list object is created once with the instance and never replaced.
		/// Loading adds elements to it, and callers change it with Clear and Add rather than by
		/// assigning a new list.
		/// </summary>
		private readonly List<TweetInfo> _tweeters = new List<TweetInfo>();
		
		/// <summary>
		/// Each count is written as its own tagged varint entry, since IsPacked is not set. List
		/// order is preserved from save to load.
		/// </summary>
		private readonly List<int> _numConsumables = new List<int>();
		
		private string _homeLocation = string.Empty;
		
		private string _tipBarText = string.Empty;
		
		private bool _showLevelUpDialog;
		
		private bool _showRankUpDialog;
		
		private bool _showNameEntryDialog;
		
		private bool _showMorningTab;
		
		private bool _sendPushNotifications;
		
		/// <summary>
		/// Same fill-in-place rule as the other lists. A save with no entries leaves this list
		/// empty, not null.
		/// </summary>
		private readonly List<IntLongPair> _huntAndPecks = new List<IntLongPair>();
		
		private string _curMotto = string.Empty;
		
		private string _curAboutMe = string.Empty;
		
		/// <summary>
		/// Holds IDs as plain strings. Duplicates and empty strings are stored as given, because
		/// nothing here checks them.
		/// </summary>
		private readonly List<string> _friendZenmetorIDs = new List<string>();
		
		private readonly List<string> _blockedPlayerIDs = new List<string>();
		
		private readonly List<HudCanvasGroupState> _GroupStates = new List<HudCanvasGroupState>();
		
		/// <summary>
		/// Each flag is written even when false, because list elements are not skipped the way
		/// default scalars are. Three saved flags always reload as three entries in the same order.
		/// </summary>
		private readonly List<bool> _phoneButtonStates = new List<bool>();
		
		private readonly List<RapData> _storedRaps = new List<RapData>();
		
		private readonly List<AlbumSave> _savedAlbumData = new List<AlbumSave>();
		
		private int _totalChatroomsEnteredAnalytics;
		
		/// <summary>
		/// Null until assigned, and a null nested record is not written. A save without this member
		/// reads back as null, so readers must check before use; the same holds for the other two
		/// records below and for storedBrands.
		/// </summary>
		private WeekendEvents _weekendEvents = null;
		
		private OneTimeSales _oneTimeSales = null;
		
		private RateMeData _rateMeData = null;
		
		/// <summary>
		/// Three separate title strings, each skipped when empty and restored as empty when absent.
		/// </summary>
		private string _firstSongTitle = string.Empty;
		
		private string _lastSongTitle = string.Empty;
		
		private string _pendingSongTitle = string.Empty;
		
		private string _dariusGroupName = string.Empty;
		
		private Brands _storedBrands = null;
		
		/// <summary>
		/// Starts false, so only a player who has turned this on adds it to the save.
		/// </summary>
		private bool _filterChat;
		
		private bool _hasChangedName;
		
		private readonly List<string> _blockedRaps = new List<string>();
		
		private readonly List<GiftToSend> _giftsToSend = new List<GiftToSend>();
		
		/// <summary>
		/// Time values kept as signed varints; any negative entry costs ten bytes.
		/// </summary>
		private readonly List<long> _sentGiftTimes = new List<long>();
		
		private readonly List<SentGifts> _sentGifts = new List<SentGifts>();
		
		private int _nickisPicks_lastWeekViewed;
		
		private long _nickisPicks_lastQueryForPicksTime;
	
		/// <summary>
		/// The setter accepts null, but protobuf-net does not write a null string. After a reload
		/// the value is string.Empty from the initializer, not null.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(1, IsRequired = false, Name=@"firstName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string firstName
		{
			get { return _firstName; }
			set { _firstName = value; }
		}
		
		[ProtoMember(2, IsRequired = false, Name=@"lastName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string lastName
		{
			get { return _lastName; }
			set { _lastName = value; }
		}
		[DefaultValue(false)]
		[ProtoMember(3, IsRequired = false, Name=@"isBoy", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isBoy
		{
			get { return _isBoy; }
			set { _isBoy = value; }
		}
		
		/// <summary>
		/// curLevel and the other counters down to realFriends are optional; a save without them
		/// leaves each at 0.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"curLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int curLevel
		{
			get { return _curLevel; }
			set { _curLevel = value; }
		}
		[DefaultValue(0)]
		[ProtoMember(5, IsRequired = false, Name=@"highestRankAchieved", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int highestRankAchieved
		{
			get { return _highestRankAchieved; }
			set { _highestRankAchieved = value; }
		}
		[DefaultValue(0)]
		[ProtoMember(6, IsRequired = false, Name=@"curXP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int curXP
		{
			get { return _curXP; }
			set { _curXP = value; }
		}
		[DefaultValue(0)]
		[ProtoMember(7, IsRequired = false, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cash
		{
			get { return _cash; }
			set { _cash = value; }
		}
		[DefaultValue(0)]
		[ProtoMember(8, IsRequired = false, Name=@"prem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int prem
		{
			get { return _prem; }
			set { _prem = value; }
		}
		[DefaultValue(0)]
		[ProtoMember(9, IsRequired = false, Name=@"thirdCurrency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int thirdCurrency
		{
			get { return _thirdCurrency; }
			set { _thirdCurrency = value; }
		}
		[DefaultValue(0)]
		[ProtoMember(10, IsRequired = false, Name=@"curEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int curEnergy
		{
			get { return _curEnergy; }
			set { _curEnergy = value; }
		}
		[DefaultValue(0)]
		[ProtoMember(11, IsRequired = false, Name=@"curInsp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int curInsp
		{
			get { return _curInsp; }
			set { _curInsp = value; }
		}
		[DefaultValue(0)]
		[ProtoMember(12, IsRequired = false, Name=@"curStyle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int curStyle
		{
			get { return _curStyle; }
			set { _curStyle = value; }
		}
		/// <summary>
		/// FixedSize selects the 32-bit float encoding instead of a varint.
		/// </summary>
		[DefaultValue(0F)]
		[ProtoMember(13, IsRequired = false, Name=@"curFame", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float curFame
		{
			get { return _curFame; }
			set { _curFame = value; }
		}
		[ProtoMember(14, IsRequired = false, Name=@"energyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0F)]
		public ulong energyTime
		{
			get { return _energyTime; }
			set { _energyTime = value; }
		}
		[DefaultValue(0)]
		[ProtoMember(15, IsRequired = false, Name=@"timesMonetized", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int timesMonetized
		{
			get { return _timesMonetized; }
			set { _timesMonetized = value; }
		}
		[DefaultValue(0)]
		[ProtoMember(16, IsRequired = false, Name=@"totalRevenue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int totalRevenue
		{
			get { return _totalRevenue; }
			set { _totalRevenue = value; }
		}
		[DefaultValue(0F)]
		[ProtoMember(17, IsRequired = false, Name=@"gameTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float gameTime
		{
			get { return _gameTime; }
			set { _gameTime = value; }
		}
		[DefaultValue(0)]
		[ProtoMember(18, IsRequired = false, Name=@"todosClomplete", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int todosClomplete
		{
			get { return _todosClomplete; }
			set { _todosClomplete = value; }
		}
		[DefaultValue(0)]
		[ProtoMember(19, IsRequired = false, Name=@"projectsComplete", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int projectsComplete
		{
			get { return _projectsComplete; }
			set { _projectsComplete = value; }
		}
		[DefaultValue(0)]
		[ProtoMember(20, IsRequired = false, Name=@"realFriends", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int realFriends
		{
			get { return _realFriends; }
			set { _realFriends = value; }
		}
		/// <summary>
		/// Tag 21 is repeated and has no IsRequired setting. Each element is written as its own
		/// entry, and an empty list writes nothing at all.
		/// </summary>
		[ProtoMember(21, Name=@"tweeters", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<TweetInfo> tweeters
		{
			get { return _tweeters; }
		}

		/// <summary>
		/// Elements use the same plain varint encoding as the int scalars, so negative counts cost
		/// ten bytes each.
		/// </summary>
		[ProtoMember(22, Name=@"numConsumables", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> numConsumables
		{
			get { return _numConsumables; }
		}
	
		[DefaultValue("")]
		[ProtoMember(23, IsRequired = false, Name=@"homeLocation", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string homeLocation
		{
			get { return _homeLocation; }
			set { _homeLocation = value; }
		}
		[DefaultValue("")]
		[ProtoMember(24, IsRequired = false, Name=@"tipBarText", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string tipBarText
		{
			get { return _tipBarText; }
			set { _tipBarText = value; }
		}
		[ProtoMember(25, IsRequired = false, Name=@"showLevelUpDialog", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(false)]
		public bool showLevelUpDialog
		{
			get { return _showLevelUpDialog; }
			set { _showLevelUpDialog = value; }
		}
		[ProtoMember(26, IsRequired = false, Name=@"showRankUpDialog", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(false)]
		public bool showRankUpDialog
		{
			get { return _showRankUpDialog; }
			set { _showRankUpDialog = value; }
		}
		[DefaultValue(false)]
		[ProtoMember(27, IsRequired = false, Name=@"showNameEntryDialog", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool showNameEntryDialog
		{
			get { return _showNameEntryDialog; }
			set { _showNameEntryDialog = value; }
		}
		[ProtoMember(28, IsRequired = false, Name=@"showMorningTab", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(false)]
		public bool showMorningTab
		{
			get { return _showMorningTab; }
			set { _showMorningTab = value; }
		}
		[ProtoMember(29, IsRequired = false, Name=@"sendPushNotifications", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(false)]
		public bool sendPushNotifications
		{
			get { return _sendPushNotifications; }
			set { _sendPushNotifications = value; }
		}
		/// <summary>
		/// Pairs are stored in list order. The meaning of each pair's parts is set by the element
		/// type, not here.
		/// </summary>
		[ProtoMember(30, Name=@"huntAndPecks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<IntLongPair> huntAndPecks
		{
			get { return _huntAndPecks; }
		}
	
		[DefaultValue("")]
		[ProtoMember(31, IsRequired = false, Name=@"curMotto", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string curMotto
		{
			get { return _curMotto; }
			set { _curMotto = value; }
		}
		[DefaultValue("")]
		[ProtoMember(32, IsRequired = false, Name=@"curAboutMe", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string curAboutMe
		{
			get { return _curAboutMe; }
			set { _curAboutMe = value; }
		}
		/// <summary>
		/// Getter-only, like every list property in this class. Code that needs to reset it calls
		/// Clear on the returned list.
		/// </summary>
		[ProtoMember(33, Name=@"friendZenmetorIDs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> friendZenmetorIDs
		{
			get { return _friendZenmetorIDs; }
		}

		[ProtoMember(34, Name=@"blockedPlayerIDs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> blockedPlayerIDs
		{
			get { return _blockedPlayerIDs; }
		}

		/// <summary>
		/// This property name starts with a capital, unlike its neighbours; the name written to the
		/// contract is "GroupStates" as well.
		/// </summary>
		[ProtoMember(35, Name=@"GroupStates", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<HudCanvasGroupState> GroupStates
		{
			get { return _GroupStates; }
		}

		/// <summary>
		/// Each bool takes its own tag and one-byte value, because the list is not packed.
		/// </summary>
		[ProtoMember(36, Name=@"phoneButtonStates", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<bool> phoneButtonStates
		{
			get { return _phoneButtonStates; }
		}

		[ProtoMember(37, Name=@"storedRaps", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<RapData> storedRaps
		{
			get { return _storedRaps; }
		}

		[ProtoMember(38, Name=@"savedAlbumData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<AlbumSave> savedAlbumData
		{
			get { return _savedAlbumData; }
		}
	
		[DefaultValue(0)]
		[ProtoMember(39, IsRequired = false, Name=@"totalChatroomsEnteredAnalytics", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int totalChatroomsEnteredAnalytics
		{
			get { return _totalChatroomsEnteredAnalytics; }
			set { _totalChatroomsEnteredAnalytics = value; }
		}
		/// <summary>
		/// DefaultValue(null) together with the null initializer means an unset record is never
		/// written.
		/// </summary>
		[ProtoMember(40, IsRequired = false, Name=@"weekendEvents", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public WeekendEvents weekendEvents
		{
			get { return _weekendEvents; }
			set { _weekendEvents = value; }
		}
		[DefaultValue(null)]
		[ProtoMember(41, IsRequired = false, Name=@"oneTimeSales", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public OneTimeSales oneTimeSales
		{
			get { return _oneTimeSales; }
			set { _oneTimeSales = value; }
		}
		[ProtoMember(42, IsRequired = false, Name=@"rateMeData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public RateMeData rateMeData
		{
			get { return _rateMeData; }
			set { _rateMeData = value; }
		}
		[ProtoMember(43, IsRequired = false, Name=@"firstSongTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string firstSongTitle
		{
			get { return _firstSongTitle; }
			set { _firstSongTitle = value; }
		}
		[DefaultValue("")]
		[ProtoMember(44, IsRequired = false, Name=@"lastSongTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string lastSongTitle
		{
			get { return _lastSongTitle; }
			set { _lastSongTitle = value; }
		}
		[DefaultValue("")]
		[ProtoMember(45, IsRequired = false, Name=@"pendingSongTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string pendingSongTitle
		{
			get { return _pendingSongTitle; }
			set { _pendingSongTitle = value; }
		}
		[ProtoMember(46, IsRequired = false, Name=@"dariusGroupName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string dariusGroupName
		{
			get { return _dariusGroupName; }
			set { _dariusGroupName = value; }
		}
		[DefaultValue(null)]
		[ProtoMember(47, IsRequired = false, Name=@"storedBrands", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Brands storedBrands
		{
			get { return _storedBrands; }
			set { _storedBrands = value; }
		}
		[ProtoMember(48, IsRequired = false, Name=@"filterChat", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(false)]
		public bool filterChat
		{
			get { return _filterChat; }
			set { _filterChat = value; }
		}
		[DefaultValue(false)]
		[ProtoMember(49, IsRequired = false, Name=@"hasChangedName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool hasChangedName
		{
			get { return _hasChangedName; }
			set { _hasChangedName = value; }
		}
		/// <summary>
		/// A list of strings. Order and duplicates are kept as added.
		/// </summary>
		[ProtoMember(50, Name=@"blockedRaps", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> blockedRaps
		{
			get { return _blockedRaps; }
		}

		[ProtoMember(51, Name=@"giftsToSend", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<GiftToSend> giftsToSend
		{
			get { return _giftsToSend; }
		}

		/// <summary>
		/// Signed 64-bit varints, one tagged entry per time.
		/// </summary>
		[ProtoMember(52, Name=@"sentGiftTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<long> sentGiftTimes
		{
			get { return _sentGiftTimes; }
		}

		[ProtoMember(53, Name=@"sentGifts", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<SentGifts> sentGifts
		{
			get { return _sentGifts; }
		}
	
		/// <summary>
		/// Skipped when 0, so an untouched counter adds nothing to the save.
		/// </summary>
		[DefaultValue(0)]
		[ProtoMember(54, IsRequired = false, Name=@"nickisPicks_lastWeekViewed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nickisPicks_lastWeekViewed
		{
			get { return _nickisPicks_lastWeekViewed; }
			set { _nickisPicks_lastWeekViewed = value; }
		}
		/// <summary>
		/// default(long) is 0. A zero time is skipped on write, and loading a save written before
		/// tag 55 existed leaves it at 0.
		/// </summary>
		[DefaultValue(default(long))]
		[ProtoMember(55, IsRequired = false, Name=@"nickisPicks_lastQueryForPicksTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long nickisPicks_lastQueryForPicksTime
		{
			get { return _nickisPicks_lastQueryForPicksTime; }
			set { _nickisPicks_lastQueryForPicksTime = value; }
		}
		/// <summary>
		/// Stores data read under tags this class does not declare. It stays null until
		/// protobuf-net asks for it with createIfMissing set to true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Hands the field by ref to protobuf-net's helper. With createIfMissing true it creates
		/// and stores the extension object if there is none; otherwise it returns the current one,
		/// which may be null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
