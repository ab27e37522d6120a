/*
 * Keeps the game's NPCs in memory and saves them as four protobuf files in the NPC folder under
 * the persistent data path: definitions, worn customizations, owned customizations and details.
 * PopulateNPCList must run first, because it sets the shared static savePath that every load, save
 * and get call uses. It then loads the definition and detail files, or builds and saves a new list
 * when none exists. Customization tables load per NPC on demand through the Get methods, which
 * hand out a copy and clear the NPC's table. Save refills any emptied table from disk before
 * writing, and every file stores one entry per NPC in npcList order, so the list index links the
 * files.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using pellaNo;
using pellaNo.Collections;
using pellaNo.GameSystems;
using static pellaNo.gtVariableTable;
using pellaNo.Manager;
using PlayerSave;

public class StarNPCManager : MonoBehaviour
{
	/// <summary>
	/// Wraps a PlayerSave.NPCDefinition, whose fields the properties below read and write directly,
	/// together with the NPC's in-memory customization tables and details.
	/// </summary>
	public class NPCDefinition : IComparable 
	{
		public enum GenderType
		{
			None = 0,
			Male = 1,
			Female = 2,
		}

		/// <summary>
		/// The personality, fameLeech and fameBucket properties read and write the wrapped
		/// PlayerSave.NPCDetails, so edits land in the object SaveNPCDetails writes.
		/// </summary>
		public class NPCDetails
		{
			public PlayerSave.NPCDetails npcDetails = new PlayerSave.NPCDetails();

			/// <summary>
			/// The field initializer has already created a new PlayerSave.NPCDetails, so this copy
			/// gets the three values without sharing storage with other.
			/// </summary>
			public NPCDetails( NPCDetails other )
			{ 
				npcDetails.personality = other.personality;
				npcDetails.fameBucket = other.fameBucket;
				npcDetails.fameLeech = other.fameLeech;
			}

			public NPCDetails()
			{
				// New ones won't leech, since they were just created and have had no time to bother you.
				personality = "normal";
				fameLeech = 0;
				fameBucket = 0;
			}

			public void SetDetails( PlayerSave.NPCDetails npcDetails )
			{
				// Replaces the wrapped object rather than copying into it, so this wrapper then
				// edits the loaded save entry itself.
				this.npcDetails = npcDetails;
			}

			public string personality
			{
				get { return npcDetails.personality; }
				set { npcDetails.personality = value; }
			}

			public float fameLeech
			{
				get { return npcDetails.fameLeech; }
				set { npcDetails.fameLeech = value; }
			}

			public float fameBucket
			{
				get { return npcDetails.fameBucket; }
				set { npcDetails.fameBucket = value; }
			}
		}


		public PlayerSave.NPCDefinition npcDef = new PlayerSave.NPCDefinition();
		
		/// <summary>
		/// Worn customizations keyed by gtHelpers.Hash of each slot name; empty until loaded from
		/// disk, and emptied again by GetNPCCustomizations.
		/// </summary>
		public gtHashTable<StarPlayerInfo.Customization> customizations = new gtHashTable<StarPlayerInfo.Customization>();			
		
		/// <summary>
		/// Owned customizations grouped into one list per hashed slot name; filled and cleared the
		/// same way as customizations.
		/// </summary>
		public gtHashTable<List<StarPlayerInfo.Customization>> ownedCustomizations = new gtHashTable<List<StarPlayerInfo.Customization>>();

		public NPCDetails details = new NPCDetails();

		/// <summary>
		/// Default constructor
		/// </summary>
		public NPCDefinition()
		{
			npcDef.firstName = string.Empty;
			npcDef.lastName = string.Empty;
			npcDef.isMale = false;
			npcDef.profession = 0;
			npcDef.fame = 0;
			npcDef.coupleValue = 0;
			// Partner -2 makes an NPC available to GenerateRandomRelationship, which only picks
			// NPCs whose partner is below -1; a value of 0 or more is another NPC's index in
			// npcList.
			npcDef.partner = -2;
			npcDef.style = 0;
			npcDef.index = -1;
		}

		/// <summary>
		/// Wraps the given save object without copying it; customizations and details start empty
		/// or at their defaults.
		/// </summary>
		public NPCDefinition( PlayerSave.NPCDefinition npcDef )
		{
			this.npcDef = npcDef;
		}

		/// <summary>
		/// Sorts ascending by fame and breaks ties by comparing GetFullName strings, the same order
		/// as CompareFame; the cast throws if other is not an NPCDefinition.
		/// </summary>
		int IComparable.CompareTo(System.Object other)
		{
			NPCDefinition npc1 = this;
			NPCDefinition npc2 = (NPCDefinition)other;
			int retVal = npc1.fame.CompareTo( npc2.fame );
			if( retVal == 0 )
			{
				return npc1.GetFullName().CompareTo(npc2.GetFullName());
			}
			else
			{
				return retVal;
			}
		}

		public string firstName
		{
			get { return npcDef.firstName; }
			set { npcDef.firstName = value; }
		}

		public string lastName
		{
			get { return npcDef.lastName; }
			set { npcDef.lastName = value; }
		}

		/// <summary>
		/// Only Male is stored distinctly: None and Female both set isMale to false, so a gender
		/// set to None reads back as Female.
		/// </summary>
		public GenderType gender
		{
			get
			{
				if( npcDef.isMale )
				{
					return GenderType.Male;
				}
				else
				{
					return GenderType.Female;
				}
			}

			set
			{
				if( value == GenderType.Male )
				{
					npcDef.isMale = true;
				}
				else
				{
					npcDef.isMale = false;
				}
			}
		}

		public int profession
		{
			get { return npcDef.profession; }
			set { npcDef.profession = value; }
		}

		public float fame
		{
			get { return npcDef.fame; }
			set { npcDef.fame = value; }
		}

		public int coupleValue
		{
			get { return npcDef.coupleValue; }
			set { npcDef.coupleValue = value; }
		}

		public int partner
		{
			get { return npcDef.partner; }
			set { npcDef.partner = value; }
		}

		public int style
		{
			get { return npcDef.style; }
			set { npcDef.style = value; }
		}

		public int index
		{
			get { return npcDef.index; }
			set { npcDef.index = value; }
		}

		public string GetFullName()
		{
			return firstName + " " + lastName;
		}

		public int GetFameRankIndex()
		{
			// Uses the next-rank lookup, unlike StarNPCPrefabManager.GetFameRank, which uses the
			// previous-rank one; GetFameRankString indexes ranks with this result, so it must fall
			// inside that array.
			return StarUtilities.GetNextFameRankIndex( this.fame );
		}

		public string GetFameRankString()
		{
			return StarUtilities.FameData.ranks[GetFameRankIndex()].rankName;
		}

		public string GetProfession()
		{
			// The three profession lookups read separate hashed lists that share one index, so
			// profession must be a valid row in each of them.
			return ListManager.GetItemAtIndex( gtHelpers.Hash( "character_professions:profession" ), profession );
		}

		public string GetProfessionName()
		{
			return ListManager.GetItemAtIndex( gtHelpers.Hash( "character_professions:flavour" ), profession );
		}

		public string GetAllowedInstruments()
		{
			return ListManager.GetItemAtIndex( gtHelpers.Hash( "character_professions:allowed_instruments" ), profession );
		}

		public int GetFans()
		{
			return StarUtilities.GetNumFans( fame );
		}

		/// <summary>
		/// Formats GetFans with integer-division thresholds: 2,345,678 gives 2.3m, 45,600 gives
		/// 45.6k, 4,321 gives 4,321 with a comma three digits from the end, and 999 stays 999.
		/// Counts from 1,000 to 9,999 take the comma branch because the k branch starts at 10,000.
		/// </summary>
		public string GetFansString(bool appendFans = true)
		{
			string displayAppend = appendFans ? " fans" : string.Empty;
			
			if (GetFans() / 1000000 >= 1)
			{
				return (Math.Round( GetFans() / 1000000.0, 1 )).ToString() + "m" + displayAppend;
			}
			else if (GetFans() / 10000 >= 1)
			{
				return (Math.Round( GetFans() / 1000.0, 1 )).ToString() + "k" + displayAppend;
			}
			else if (GetFans() / 1000 >= 1) 
			{
				displayAppend = appendFans ? " fans" : string.Empty;
				return GetFans().ToString().Insert(GetFans().ToString().Length - 3, ",") + displayAppend;
			}
			else 
			{
				return GetFans().ToString() + displayAppend;
			}
		}

		public void Reward(string rewardType, int rewardValue)
		{
		}
	}


	public TextAsset boyInfo;
	public TextAsset girlInfo;

	/// <summary>
	/// Entry order here is the order of every save file and the index that partner values refer to.
	/// </summary>
	public List<NPCDefinition> npcList = new List<NPCDefinition>();
	
	public bool debugMode = false;

	/// <summary>
	/// Static and set only by PopulateNPCList; WipeSaves does nothing while it is null or empty.
	/// </summary>
	private static string savePath;
	
	/// <summary>
	/// Exclusive upper bound for the random indices GenerateRandomRelationship draws from npcList.
	/// </summary>
	static int maxNPCs = 512;

	/// <summary>
	/// Compared against Random.Range(0, 100), which yields 0 to 99, so 20 gives a 20 in 100 chance
	/// of a same-sex pairing.
	/// </summary>
	static int sameSexCouplePercent = 20;

	private static readonly string saveVersion = "v0.4";

	/// <summary>
	/// Writes the wrapped save objects themselves, not copies, so the file holds every value set
	/// through the NPCDefinition properties.
	/// </summary>
	void SaveNPCList( string fileName )
	{
		NPCDefinitionList list = new NPCDefinitionList();
		
		for( int index = 0; index < npcList.Count; ++index )
		{
			list.npcList.Add( npcList[index].npcDef );
		}
		
		byte[] buffer = null;
		StarProtoBufSerialization.WriteDataArray( list, ref buffer );
		File.WriteAllBytes( fileName + "/NPCList.npcs", buffer );
	}

	void LoadNPCList( string fileName )
	{
		// A missing file leaves npcList unchanged; otherwise the file's entries are appended
		// without clearing npcList first.
		if( !File.Exists( fileName + "/NPCList.npcs" ) )
		{
			return;
		}
		
		byte[] data = File.ReadAllBytes( fileName + "/NPCList.npcs" );
		NPCDefinitionList list = (NPCDefinitionList)StarProtoBufSerialization.LoadDataArray( ref data, typeof( NPCDefinitionList ) );
		// Setting Capacity below the current Count throws, so npcList is expected to be empty
		// here, which also keeps file index and list index equal.
		npcList.Capacity = list.npcList.Count;
		
		for( int index = 0; index < list.npcList.Count; ++index )
		{
			npcList.Add( new NPCDefinition( list.npcList[index] ) );
		}
	}

	void SaveNPCCustomizations( string fileName )
	{
		// GetNPCCustomizations clears the tables it hands out, so this refills every empty table
		// from the existing file; without it those NPCs would be saved with no customizations.
		LoadAllNPCCustomizations( fileName );
		NPCCustomizationsList list = new NPCCustomizationsList();

		for( int index = 0; index < npcList.Count; ++index )
		{
			// One entry is pushed per NPC even when its table is empty, which keeps file positions
			// aligned with npcList indices.
			list.npcList.Add( new ListCustomizations() );

			foreach( int key in npcList[index].customizations.Keys )
			{
				list.npcList[index].customizations.Add( npcList[index].customizations[key].ToProtoForm() );
			}
		}

		byte[] buffer = null;
		StarProtoBufSerialization.WriteDataArray( list, ref buffer );
		File.WriteAllBytes( fileName + "/NPCCustomizations.npcs", buffer );
	}

	/// <summary>
	/// Only to be used when all customizations need to be loaded. Otherwise, use
	/// LoadNPCCustomizations( fileName, index ) to only load specfic packages.
	/// </summary>
	/// <param name="fileName"></param>
	void LoadAllNPCCustomizations( string fileName )
	{
		if( !File.Exists( fileName + "/NPCCustomizations.npcs" ) )
		{
			// File has been deleted or hasn't been created yet.
			return;
		}

		byte[] data = File.ReadAllBytes( fileName + "/NPCCustomizations.npcs" );
		NPCCustomizationsList list = ( NPCCustomizationsList )StarProtoBufSerialization.LoadDataArray( ref data, typeof( NPCCustomizationsList ) );

		// Reads list.npcList[index] for every NPC, so the file must hold at least as many entries
		// as npcList, in the same order.
		for( int index = 0; index < npcList.Count; ++index )
		{
			if( npcList[index].customizations.Count != 0 )
			{
				// We've loaded this one before, skip it.
				continue;
			}

			// We need to match the slot names to these IDs up above: only do this if we haven't already.
			for( int customizationIndex = 0; customizationIndex < list.npcList[index].customizations.Count; ++customizationIndex )
			{
				npcList[index].customizations.Add( gtHelpers.Hash( list.npcList[index].customizations[customizationIndex].slotName ), 
				                                   new StarPlayerInfo.Customization( list.npcList[index].customizations[customizationIndex] ) );
			}
		}
	}

	/// <summary>
	/// Single-NPC variant used by GetNPCCustomizations; index must be valid both in npcList and in
	/// the file's list.
	/// </summary>
	void LoadNPCCustomizations( string fileName, int index )
	{
		if( !File.Exists( fileName + "/NPCCustomizations.npcs" ) )
		{
			// File has been deleted or hasn't been created yet.
			return;
		}

		byte[] data = File.ReadAllBytes( fileName + "/NPCCustomizations.npcs" );
		NPCCustomizationsList list = ( NPCCustomizationsList )StarProtoBufSerialization.LoadDataArray( ref data, typeof( NPCCustomizationsList ) );

		if( npcList[index].customizations.Count != 0 )
		{
			// We've loaded this one before, skip it.
			return;
		}

		// We need to match the slot names to these IDs up above: only do this if we haven't already.
		for( int customizationIndex = 0; customizationIndex < list.npcList[index].customizations.Count; ++customizationIndex )
		{
			npcList[index].customizations.Add( gtHelpers.Hash( list.npcList[index].customizations[customizationIndex].slotName ), 
			                                   new StarPlayerInfo.Customization( list.npcList[index].customizations[customizationIndex] ) );
		}
	}

	void SaveNPCOwnedCustomizations( string fileName )
	{
		// Refills emptied owned tables from disk before writing, for the same reason as
		// SaveNPCCustomizations.
		LoadAllNPCOwnedCustomizations( fileName );
		NPCOwnedCustomizationsList list = new NPCOwnedCustomizationsList();

		list.npcList.Capacity = npcList.Count;

		for( int index = 0; index < npcList.Count; ++index )
		{
			list.npcList.Add( new ListListCustomizations() );
			list.npcList[index].customizationsLists.Capacity = npcList[index].ownedCustomizations.Count;

			foreach( int key in npcList[index].ownedCustomizations.Keys )
			{
				// Each hashed key becomes one inner list; the key itself is not stored, because
				// loading rebuilds it from each item's slotName.
				list.npcList[index].customizationsLists.Add( new ListCustomizations() );
				list.npcList[index].customizationsLists[list.npcList[index].customizationsLists.Count-1].customizations.Capacity = npcList[index].ownedCustomizations[key].Count;

				for( int innerIndex = 0; innerIndex < npcList[index].ownedCustomizations[key].Count; ++innerIndex )
				{
					// Add a new list of customizations.
					list.npcList[index].customizationsLists[list.npcList[index].customizationsLists.Count-1].customizations.Add(
						npcList[index].ownedCustomizations[key][innerIndex].ToProtoForm() );
				}
			}
		}

		byte[] buffer = null;
		StarProtoBufSerialization.WriteDataArray( list, ref buffer );
		File.WriteAllBytes( fileName + "/NPCOwnedCustomizations.npcs", buffer );
	}

	void LoadAllNPCOwnedCustomizations( string fileName )
	{
		if( !File.Exists( fileName + "/NPCOwnedCustomizations.npcs" ) )
		{
			// File has been deleted or hasn't been created yet.
			return;
		}

		byte[] data = File.ReadAllBytes( fileName + "/NPCOwnedCustomizations.npcs" );
		NPCOwnedCustomizationsList list = ( NPCOwnedCustomizationsList )StarProtoBufSerialization.LoadDataArray( ref data, typeof( NPCOwnedCustomizationsList ) );

		for( int index = 0; index < npcList.Count; ++index )
		{
			if( npcList[index].ownedCustomizations.Count != 0 )
			{
				// We've loaded this one before, skip it.
				continue;
			}

			for( int customizationIndex = 0; customizationIndex < list.npcList[index].customizationsLists.Count; ++customizationIndex )
			{
				// Because we want to associate our customization with our list of potential customizations, we can't just iterate through the
				// list anything... so we need to create a list of lists that makes sense as far as that goes.
				for( int innerIndex = 0; innerIndex < list.npcList[index].customizationsLists[ customizationIndex ].customizations.Count; ++innerIndex )
				{
					// The stored grouping is not relied on: each item is filed under the hash of
					// its own slotName, so items with the same slot from different inner lists end
					// up in one list.
					int id = gtHelpers.Hash( list.npcList[index].customizationsLists[customizationIndex].customizations[innerIndex].slotName );

					// Add to list if it doesn't already exist.
					if( !npcList[index].ownedCustomizations.ContainsKey( id ) )
					{
						npcList[index].ownedCustomizations.Add( id, new List<StarPlayerInfo.Customization>() );
					}

					npcList[index].ownedCustomizations[id].Add( new StarPlayerInfo.Customization( list.npcList[index].customizationsLists[customizationIndex].customizations[innerIndex] ) );
				}
			}
		}
	}

	/// <summary>
	/// Skips a character whose table is already filled. GetNPCOwnedCustomizations clears the table
	/// after each call, so every read starts from the file contents.
	/// </summary>
	void LoadNPCOwnedCustomizations( string fileName, int index )
	{
		if( !File.Exists( fileName + "/NPCOwnedCustomizations.npcs" ) )
		{
			// File has been deleted or hasn't been created yet.
			return;
		}

		// Checked before the file is read, so an NPC whose table is already filled costs no file
		// access.
		if( npcList[index].ownedCustomizations.Count != 0 )
		{
			// We've loaded this one before, skip it.
			return;
		}

		byte[] data = File.ReadAllBytes( fileName + "/NPCOwnedCustomizations.npcs" );
		NPCOwnedCustomizationsList list = ( NPCOwnedCustomizationsList )StarProtoBufSerialization.LoadDataArray( ref data, typeof( NPCOwnedCustomizationsList ) );

		for( int customizationIndex = 0; customizationIndex < list.npcList[index].customizationsLists.Count; ++customizationIndex )
		{
			// Because we want to associate our customization with our list of potential customizations, we can't just iterate through the
			// list anything... so we need to create a list of lists that makes sense as far as that goes.
			for( int innerIndex = 0; innerIndex < list.npcList[index].customizationsLists[ customizationIndex ].customizations.Count; ++innerIndex )
			{
				// Groups by hashed slotName in the same way as LoadAllNPCOwnedCustomizations.
				int id = gtHelpers.Hash( list.npcList[index].customizationsLists[customizationIndex].customizations[innerIndex].slotName );

				// Add to list if it doesn't already exist.
				if( !npcList[index].ownedCustomizations.ContainsKey( id ) )
				{
					npcList[index].ownedCustomizations.Add( id, new List<StarPlayerInfo.Customization>() );
				}

				npcList[index].ownedCustomizations[id].Add( new StarPlayerInfo.Customization( list.npcList[index].customizationsLists[customizationIndex].customizations[innerIndex] ) );
			}
		}
	}

	void SaveNPCDetails( string fileName )
	{
		PlayerSave.NPCDetailsList list = new PlayerSave.NPCDetailsList();
		list.npcList.Capacity = npcList.Count;

		for( int index = 0; index < npcList.Count; ++index )
		{
			// Stores the details objects themselves; after LoadAllNPCDetails these are the same
			// objects that were read from disk.
			list.npcList.Add( npcList[index].details.npcDetails );
		}

		byte[] buffer = null;
		StarProtoBufSerialization.WriteDataArray( list, ref buffer );
		File.WriteAllBytes( fileName + "/NPCDetails.npcs", buffer );
	}

	/// <summary>
	/// Only to be used when all details need to be loaded. Otherwise, use
	/// LoadNPCDetails( fileName, index ) to only load specfic packages.
	/// </summary>
	void LoadAllNPCDetails( string fileName )
	{
		if( !File.Exists( fileName + "/NPCDetails.npcs" ) )
		{
			// File has been deleted or hasn't been created yet.
			return;
		}

		byte[] data = File.ReadAllBytes( fileName + "/NPCDetails.npcs" );
		NPCDetailsList list = ( NPCDetailsList )StarProtoBufSerialization.LoadDataArray( ref data, typeof( NPCDetailsList ) );

		// Loops over the file's count and indexes npcList with it, so npcList needs at least that
		// many NPCs; if the file has fewer entries, the remaining NPCs keep their constructor
		// defaults.
		for( int index = 0; index < list.npcList.Count; ++index )
		{
			npcList[index].details.SetDetails( list.npcList[index] );
		}
	}


	void Start ()
	{
	}
        
	public void PrintNPCList()
	{
		for( int index = 0; index < npcList.Count; ++index )
		{
		}
	}

	public void PopulateNPCList()
	{
		// Sets the static save folder that every other file operation here depends on, so this
		// must run before Save, WipeSaves or any Get call.
		savePath = StarGameManager.Instance.persistentDataPath + "/NPC";
		bool exists = Directory.Exists( savePath );

		if( !exists )
		{
			Directory.CreateDirectory( savePath );
		}

		if( gtGameManager.wipeSave )
		{
			// Runs after the folder is ensured, since WipeSaves deletes and recreates it;
			// afterwards NPCList.npcs is gone, so the create branch below runs.
			WipeSaves();
		}

        if( File.Exists( savePath + "/NPCList.npcs" ) )
        {
			// Need this regardless.
            LoadNPCList( savePath );
			// Customization files are not read here; they load per NPC through
			// GetNPCCustomizations and GetNPCOwnedCustomizations.
			LoadAllNPCDetails( savePath );
        }
        else
		{
			CreateNPCList();
			// The new list is written at once, so the next launch takes the load branch.
			Save();
		}

		if( debugMode )
		{
			PrintNPCList();
		}
	}

	public void WipeSaves()
	{
		if( string.IsNullOrEmpty(savePath) ) return;
		
		// Also deletes npcData.gscd in the folder above NPC; File.Delete does not throw when that
		// file is absent.
		File.Delete(savePath + "/../npcData.gscd");
		// The recursive delete removes every .npcs file, then the folder is recreated so later
		// saves can write into it.
		Directory.Delete(savePath + string.Empty, true);
		Directory.CreateDirectory(savePath);
	}

	public void Save()
	{
		SaveNPCList( savePath );

		// Each customization save first reloads from the file already on disk, so the previous
		// save's data fills any table that was handed out and cleared.
		SaveNPCCustomizations( savePath );
		SaveNPCOwnedCustomizations( savePath );

		SaveNPCDetails( savePath );
	}

	public gtHashTable<StarPlayerInfo.Customization> GetNPCCustomizations( int index )
	{
		LoadNPCCustomizations( savePath, index );
		// Entries are copied into a new table and the NPC's own table is cleared below, so the
		// next call reads the file again.
		gtHashTable<StarPlayerInfo.Customization> newTable = new gtHashTable<StarPlayerInfo.Customization>();

		foreach( int key in npcList[index].customizations.Keys )
		{
			newTable.Add( key, npcList[index].customizations[key] );
		}

		// Destroy this data since it's on an NPC asset.
		npcList[index].customizations.Clear();

		return newTable;
	}

	public gtHashTable<List<StarPlayerInfo.Customization>> GetNPCOwnedCustomizations( int index )
	{
		LoadNPCOwnedCustomizations( savePath, index );
		gtHashTable<List<StarPlayerInfo.Customization>> newTable = new gtHashTable<List<StarPlayerInfo.Customization>>();

		foreach( int key in npcList[index].ownedCustomizations.Keys )
		{
			// Fresh lists per key, so clearing the NPC's table below does not empty the lists
			// handed to the caller.
			newTable.Add( key, new List<StarPlayerInfo.Customization>() );

			for( int i = 0; i < npcList[index].ownedCustomizations[key].Count; ++i )
			{
				newTable[key].Add( npcList[index].ownedCustomizations[key][i] );
			}
		}

		npcList[index].ownedCustomizations.Clear();

		return newTable;
	}

	public NPCDefinition.NPCDetails GetNPCDetails( int index )
	{
		// Returns the live wrapper, not a copy, so changes to it are included in the next Save.
		return npcList[index].details;
	}

	void CreateNPCList()
	{
	}

	/// <summary>
	/// When a negative newPartner ends a pairing, the former partner is reset to -2 and one new
	/// random couple is formed. Example: npc 5 with partner 9 and newPartner -1 leaves 9 at -2 and
	/// eligible, while 5, now at -1, is left out of the draw.
	/// </summary>
	public void CreateRelationship( int npc, int newPartner, int newCoupleValue = 0 )
	{
		bool brokenUp = false;
		if( newPartner < 0 && npcList[npc].partner >= 0 )
		{
			// One of the people in the couple refused to stay together.
			brokenUp = true;
			npcList[npcList[npc].partner].partner = -2;
		}

		npcList[npc].partner = newPartner;
		npcList[npc].coupleValue = newCoupleValue;

		if( brokenUp )
		{
			GenerateRandomRelationship();
		}
	}

	/// <summary>
	/// Draws indices until one has a partner below -1, then draws a second available NPC, different
	/// from the first, of the gender kind chosen by sameSexCouple, and links the two; the loops end
	/// only if such NPCs exist below maxNPCs.
	/// </summary>
	void GenerateRandomRelationship()
	{
		int i = -1;
		int j = -1;

		do
		{
			i = UnityEngine.Random.Range(0, maxNPCs);
		} while (npcList[i].partner >= -1);

		bool sameSexCouple = UnityEngine.Random.Range(0, 100) < sameSexCouplePercent;

		bool all = false;
		bool skip = false;

		do
		{
			j = UnityEngine.Random.Range(0, maxNPCs);
			// all is true when the gender match disagrees with sameSexCouple, which forces another
			// draw; for example, sameSexCouple false with two Female NPCs gives true.
			all = !((npcList[j].gender == npcList[i].gender) == sameSexCouple);
		}
		while( npcList[j].partner >= -1 || j == i || all || skip );

		npcList[i].partner = j;
		npcList[j].partner = i;
	}

	void UpdateFameListRankings()
	{
	}
	
	public List<NPCDefinition> GetFameSortedNPCList()
	{
		// Sorts a shallow copy, so npcList order, which the save files and partner indices depend
		// on, stays unchanged; the result runs from least to most famous.
		List<NPCDefinition> newList = new List<NPCDefinition>( npcList );

		newList.Sort( CompareFame );

		return newList;
	}

	/// <summary>
	/// Ascending by fame, with ties broken by full name; the same order as the IComparable
	/// implementation on NPCDefinition.
	/// </summary>
	public static int CompareFame( NPCDefinition npc1, NPCDefinition npc2 )
	{
		int retVal = npc1.fame.CompareTo( npc2.fame );
		if( retVal == 0 )
		{
			return npc1.GetFullName().CompareTo(npc2.GetFullName());
		}
		else
		{
			return retVal;
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
