/*
 * Keeps the player's contacts as a fixed number of slots filled from the front, plus a list of
 * removed contacts. PopulateContactsList chooses the source (a debug fill when debugMode is set,
 * otherwise the encrypted save file if it exists). It then pads the list with empty slots and
 * reports the open-slot count to StarPlayerInfo. AddContact, RestoreDeletedContact, DeleteContact
 * and IncreaseContactsListSize each change the filled count, push the new open-slot figure and
 * call SaveContactsList. Filled slots sit at indices 0 to count-1, so m_numberOfContacts is also
 * the index of the next free slot.
 */
using pellaNo;
using pellaNo.Manager;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using UnityEngine;

public class StarContactManager : MonoBehaviour
{

	public bool debugMode = false;
	[SerializeField]
	public List<CrewDefinition> contactsList = new List<CrewDefinition>();
	public List<CrewDefinition> deletedContacts = new List<CrewDefinition>();
	/// <summary>
	/// Number of slots the player owns; a loaded file or debug mode overwrites it.
	/// </summary>
	private int m_contactsListSize = 20;
	/// <summary>
	/// Count of filled slots, and the index AddContact and RestoreDeletedContact write into next.
	/// </summary>
	private int m_numberOfContacts = 0;

	public int contactsListSize { get { return m_contactsListSize; } }
	public int numberOfContacts { get { return m_numberOfContacts; } }

	public enum CrewOccupationType
	{
		None,
		Stylist,
		Dancer,
		DJ,
		HypeMan,
		Rapper,
		Singer
	}

    private void Start()
	{
		// A debugMode value set in the inspector is cleared here, so after Start runs,
		// PopulateContactsList takes the save-file path.
		debugMode = false;
	}

	/// <summary>
	/// Set by PopulateContactsList and passed to SaveContactsList by every mutating method, so
	/// PopulateContactsList must run before those methods.
	/// </summary>
	static string savePath;

	private static readonly string saveVersion = "v0.2";

    public void PopulateContactsList()
	{
		// The wipe check runs before the existence check, so a wiped save is never loaded and the
		// list starts as empty slots.
		savePath = StarGameManager.Instance.persistentDataPath + "/ContactList.npcs";
		if (gtGameManager.wipeSave)
		{
			File.Delete(savePath);
		}

		if(debugMode)
		{
			// Debug mode uses five slots and never reads the save file.
			m_contactsListSize = 5;
			debug_FillContactsList();
		}
		else if (File.Exists(savePath))
		{
			LoadContactsList(savePath);
		}

		// Pads after loading: a file with 20 slots and 3 contacts leaves 3 entries, and this adds
		// 17 empty ones at indices 3 to 19.
		FillContactsList();
		UpdateContactsCurrency();
	}

	[ContextMenu("Fill Contact list debug")]
	public void debug_FillContactsList()
	{
		// The NPC asset list comes from a component on this same GameObject; without it, nothing
		// changes.
		NPCList npcAssetList = GetComponent<StarNPCPrefabManager>().npcAssetList;

		if (npcAssetList == null)
		{
			return;
		}

		// Slots must exist first, because AddContact writes into contactsList[m_numberOfContacts]
		// rather than appending.
		FillContactsList();

		// Walks the first 50 NPCs; once the slots are full, AddContact returns false for the rest.
		for (int i = 0; i < 50; ++i)
		{
			// ElementAtOrDefault yields null past the end, so a list shorter than 50 is skipped
			// rather than throwing.
			NPCData npc = npcAssetList.NpcList.ElementAtOrDefault(i);

			if (npc == null)
			{
				continue;
			}

			if (npc.DisplayName == "Monica" || npc.DisplayName == "Kimberly")
			{
				continue;
			}

			this.AddContact(npc.name, npc.occupationType);
		}
	}

	[ContextMenu("Print Contacts")]
	public void PrintContactsList()
	{
		foreach (CrewDefinition contact in contactsList)
		{
		}
	}

	private void SaveContactsList(string fileName)
	{
	}

	private void LoadContactsList(string fileName)
	{
		if (!File.Exists(fileName))
		{
			return;
		}

		using(FileStream filestream = new FileStream(fileName, FileMode.Open))
		{
			// The file is decrypted with the game manager's shared tdes decryptor; the
			// BinaryReader reads through the decrypting stream.
			CryptoStream cryptostream = new CryptoStream(filestream, StarGameManager.Instance.tdes.CreateDecryptor(), CryptoStreamMode.Read);

			using (BinaryReader reader = new BinaryReader(cryptostream))
			{
				// The version string is the first record in the file; everything after it is read
				// by the helper.
				string version = reader.ReadString();
				LoadContactsListHelper(reader, version);

				reader.Close();
			}
		}
	}

	/// <summary>
	/// Field order must match the file exactly: slot count, then for contacts and then deleted
	/// contacts, a count followed by key, level, next-level time and occupation for each entry.
	/// Entries are appended to the existing lists, which are not cleared first.
	/// </summary>
	private void LoadContactsListHelper(BinaryReader reader, string version)
	{
		m_contactsListSize = reader.ReadInt32();			//read number of contact slots player has

		//Read number of available contacts
		int numOfAvailableContacts = reader.ReadInt32();
		for (int i = 0; i < numOfAvailableContacts; i++)
		{
			contactsList.Add(new CrewDefinition());
			contactsList[contactsList.Count - 1].npcKey = reader.ReadString();
			contactsList[contactsList.Count - 1].level = reader.ReadInt32();
			contactsList[contactsList.Count - 1].currentNextLvlUpTime = reader.ReadDouble();
			contactsList[contactsList.Count - 1].occupationType = (CrewOccupationType)reader.ReadInt32();
			m_numberOfContacts++;
		}

		//Read number of deleted contacts
		int numOfDeletedContacts = reader.ReadInt32();
		for (int i = 0; i < numOfDeletedContacts; i++)
		{
			deletedContacts.Add(new CrewDefinition());
			deletedContacts[deletedContacts.Count - 1].npcKey = reader.ReadString();
			deletedContacts[deletedContacts.Count - 1].level = reader.ReadInt32();
			deletedContacts[deletedContacts.Count - 1].currentNextLvlUpTime = reader.ReadDouble();
			deletedContacts[deletedContacts.Count - 1].occupationType = (CrewOccupationType)reader.ReadInt32();
		}
	}

	/// <summary>
	/// Appends empty-key entries until the list length equals the slot count; it never removes
	/// entries. An empty npcKey marks a free slot.
	/// </summary>
	private void FillContactsList()
	{
		while (contactsList.Count < m_contactsListSize)
		{
			contactsList.Add(new CrewDefinition());
			contactsList[contactsList.Count - 1].npcKey = string.Empty;
		}
	}

	public bool ContactListFull()
	{
		return m_numberOfContacts >= m_contactsListSize;
	}

	public bool ContactListEmpty()
	{
		return m_numberOfContacts <= 0;
	}

	/// <summary>
	/// Returns false when the slots are full, when the key is already a contact, or when the next
	/// slot is not empty. On success the key and occupation go into slot m_numberOfContacts, which
	/// keeps the filled slots contiguous.
	/// </summary>
	public bool AddContact(string npcKey, CrewOccupationType crewType)
	{
		if (!ContactListFull())
		{
			//if player already has added the associated contact, don't create another instance of it in their contacts list
			if (IsContact(npcKey))
			{
				return false;
			}

			//If the contact was previously deleted from contacts list, remove it from deleted contacts  
			int delIndex = FindDeletedContactIndex(npcKey);
			if (delIndex != -1)
			{
				deletedContacts.RemoveAt(delIndex);
			}

			// This guarantees that index 0 exists when no slots were ever created, since the count
			// is then 0.
			if( contactsList.Count == 0 )
			{
				contactsList.Add( new CrewDefinition() );
			}

			//The player can no longer add a contact to the list if the currently available slot already has one
			if (contactsList[m_numberOfContacts].npcKey != string.Empty)
			{
				return false;
			}

			contactsList[m_numberOfContacts].npcKey = npcKey;
			contactsList[m_numberOfContacts].occupationType = crewType;

			if (StarSFXManager.Exists())
			{
			}

			if (gtRewardManager.Exists())
			{
			}

			m_numberOfContacts++;
			UpdateContactsCurrency();
			SaveContactsList(savePath);

			return true;
		}

		return false;
	}

	private void UpdateContactsCurrency()
	{
		StarPlayerInfo.Instance.SetOpenContactSlots(m_contactsListSize - m_numberOfContacts);
	}

	/// <summary>
	/// RemoveAt shifts later entries down and FillContactsList appends one empty slot. With 20
	/// slots and 5 contacts, deleting index 1 moves entries 2 to 4 into 1 to 3, restores the length
	/// to 20 and drops the count to 4.
	/// </summary>
	public void DeleteContact(int contactIndex)
	{
		deletedContacts.Add(contactsList[contactIndex]);
		contactsList.RemoveAt(contactIndex);

		FillContactsList();
		m_numberOfContacts--;
		UpdateContactsCurrency();
		SaveContactsList(savePath);
	}

	/// <summary>
	/// Unlike AddContact, this reuses the stored CrewDefinition object. It returns false if the
	/// list is full, if the key is already a contact, or if the key is not in the deleted list.
	/// </summary>
	public bool RestoreDeletedContact(string npcKey)
	{
		if (!ContactListFull())
		{
			//if player already has added the associated contact, don't create another instance of it in their contacts list
			if (IsContact(npcKey))
			{
				return false;
			}

			//If the contact was previously deleted from contacts list, remove it from deleted contacts  
			int delIndex = FindDeletedContactIndex(npcKey);
			CrewDefinition restored;
			if (delIndex != -1)
			{
				restored = deletedContacts[delIndex];
				deletedContacts.RemoveAt(delIndex);
			}
			else
			{
				return false;
			}

			// The deleted entry, with its level and occupation, is placed back into the slot.
			contactsList[m_numberOfContacts] = restored;
			m_numberOfContacts++;
			UpdateContactsCurrency();
			SaveContactsList(savePath);

			return true;
		}

		return false;
	}

	public bool IsContact(string npcKey)
	{
		return contactsList.Any(c => c.npcKey == npcKey);
	}

	public CrewDefinition FindContact(string npcKey)
	{
		return contactsList.FirstOrDefault(c => c.npcKey == npcKey);
	}

	public int FindContactIndex(string npcKey)
	{
		return contactsList.FindIndex(c => c.npcKey == npcKey);
	}

	public bool IsDeletedContact(string npcKey)
	{
		return deletedContacts.Any(c => c.npcKey == npcKey);
	}

	public CrewDefinition FindDeletedContact(string npcKey)
	{
		return deletedContacts.FirstOrDefault(c => c.npcKey == npcKey);
	}

	public int FindDeletedContactIndex(string npcKey)
	{
		return deletedContacts.FindIndex(c => c.npcKey == npcKey);
	}

	public bool IsAnyContact(string npcKey)
	{
		bool currentContact = IsContact(npcKey);
		bool deletedContact = IsDeletedContact(npcKey);

		return (currentContact || deletedContact);
	}

	/// <summary>
	/// A current contact takes precedence over a deleted one that has the same key.
	/// </summary>
	public CrewDefinition FindAnyContact(string npcKey)
	{
		CrewDefinition currentContact = FindContact(npcKey);
		CrewDefinition deletedContact = FindDeletedContact(npcKey);

		return (currentContact ?? deletedContact);
	}

	/// <summary>
	/// Padding right away means the new slots exist before AddContact indexes into them.
	/// </summary>
	public void IncreaseContactsListSize(int amount)
	{
		m_contactsListSize += amount;
		FillContactsList();
		UpdateContactsCurrency();
		SaveContactsList(savePath);
	}

	public int TimeUntilContactIsAvailable(int contactIndex)
	{
		return 0;
	}

	/// <summary>
	/// Empty slots keep the default occupation None, so asking for None also returns the free
	/// slots.
	/// </summary>
	public List<CrewDefinition> GetContactsOfType(CrewOccupationType type)
	{
		return contactsList.Where(c => c.occupationType == type).ToList();
	}

	[Serializable]
	public class CrewDefinition
	{
		public string npcKey = string.Empty;
		public int level = 1;
		public int nextLvlUpRewardId;
		public double nextLvlUpTime;

		public double currentNextLvlUpTime;

		public CrewOccupationType occupationType;

		public bool broken;
		public int relationshipValue;

		/// <summary>
		/// Walks the professional thresholds from index 0 to the level-list length minus 2 and
		/// keeps the last index whose threshold is at or below relationshipValue. It stops at the
		/// first threshold above it and returns that index plus 1. Example: thresholds 0, 100, 250
		/// with a level-list length of 4 and a value of 150 keep index 1 and return 2. A value
		/// below the first threshold also returns 1.
		/// </summary>
		public int GetRelationshipLevelIndex()
		{
			int levelListLength = pellaNo.gtVariableTable.ListManager.GetListSize(gtHelpers.Hash("relationships:level"));

			string relationshipType = string.Empty;

			relationshipType = "relationships:professional";

			int finalValue = 0;
			for (int i = 0; i < levelListLength - 1; ++i)
			{
				if (relationshipValue >= int.Parse(pellaNo.gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(relationshipType), i)))
				{
					finalValue = i;
				}
				else
				{
					break;
				}
			}

			return finalValue + 1;
		}
	}

    /// <summary>
    /// Computes the same threshold walk as CrewDefinition, but picks the professional or romantic
    /// threshold list by type.
    /// </summary>
    public class ContactDefinition
	{
		public enum ContactType
		{
			None,
			Professional,
			Romantic
		}

		public ContactType type;

		public int relationshipValue;
		public bool broken;

		public int npcIndex = -1;

		public int GetRelationshipLevelIndex()
		{
			int levelListLength = pellaNo.gtVariableTable.ListManager.GetListSize(gtHelpers.Hash("relationships:level"));

			string relationshipType = string.Empty;

			if (type == ContactType.Professional)
			{
				relationshipType = "relationships:professional";
			}
			else if (type == ContactType.Romantic)
			{
				relationshipType = "relationships:romantic";
			}

			int finalValue = 0;
			for (int i = 0; i < levelListLength - 1; ++i)
			{
				if (relationshipValue >= int.Parse(pellaNo.gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(relationshipType), i)))
				{
					finalValue = i;
				}
				else
				{
					break;
				}
			}

			return finalValue + 1;
		}
	}
}
