/*
 * Maps player-save types to integer keys and sends protobuf-net serialization and deserialization
 * for each key to a matching per-type Write or Read method, by overriding the dispatch hooks of
 * TypeModel. GetKeyImpl turns a Type into its key through the knownTypes dictionary, and Serialize
 * and Deserialize then switch on that key. The numbering in knownTypes and the case labels in both
 * switches must therefore agree, or a value is cast to the wrong type. The Read methods shown fill
 * an instance that is passed in, or create one only when a field arrives and register it with
 * ProtoReader.NoteObject. Nested messages are read by wrapping a recursive Read call in
 * StartSubItem and EndSubItem. Fields the reader does not recognise are kept as extension data,
 * which the writer appends again after its known fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PlayerSaveSerializers;
public sealed partial class MyPlayerSerializer : TypeModel
{
	/// <summary>
	/// Returns the key recorded in knownTypes for the exact Type given, or -1 when the type has no
	/// entry, which marks it as unknown to this model. The key returned here is the one later
	/// handed to Serialize and Deserialize.
	/// </summary>
	protected override int GetKeyImpl(Type type)
	{
		int value;
		// On a miss TryGetValue leaves value at 0, and 0 is a real key (ActiveCategory), so the
		// explicit -1 return is needed to keep a missing type from being treated as
		// ActiveCategory.
		if (!knownTypes.TryGetValue(type, out value))
		{
			return -1;
		}
		return value;
	}
	
	/// <summary>
	/// Writes the fields of value to dest with the Write method chosen by key. Each case casts
	/// value to the type that key stands for, and the cast throws InvalidCastException on a
	/// mismatch, so the key must come from GetKeyImpl for the value's own type. For example, key 90
	/// casts to WordDefPlayerInfo and calls WriteWordDefPlayerInfo, which writes only its
	/// non-default fields.
	/// </summary>
	protected override void Serialize(int key, object value, ProtoWriter dest)
	{
		switch (key)
		{
		case 0:
			WriteActiveCategory((PlayerSave.ActiveCategory)value, dest);
			return;
		case 1:
			WriteActiveGoal((PlayerSave.ActiveGoal)value, dest);
			return;
		case 2:
			WriteActiveQuest((PlayerSave.ActiveQuest)value, dest);
			return;
		case 3:
			WriteAlbumBackground((PlayerSave.AlbumBackground)value, dest);
			return;
		case 4:
			WriteAlbumCharacter((PlayerSave.AlbumCharacter)value, dest);
			return;
		case 5:
			WriteAlbumSave((PlayerSave.AlbumSave)value, dest);
			return;
		case 6:
			WriteAlbumSticker((PlayerSave.AlbumSticker)value, dest);
			return;
		case 7:
			WriteAlbumText((PlayerSave.AlbumText)value, dest);
			return;
		case 8:
			WriteBaseMiniGameState((PlayerSave.BaseMiniGameState)value, dest);
			return;
		case 9:
			WriteBrands((PlayerSave.Brands)value, dest);
			return;
		case 10:
			WriteBrandsData((PlayerSave.BrandsData)value, dest);
			return;
		case 11:
			WriteCompletedProject((PlayerSave.CompletedProject)value, dest);
			return;
		case 12:
			WriteContactDefinition((PlayerSave.ContactDefinition)value, dest);
			return;
		case 13:
			WriteContactsLists((PlayerSave.ContactsLists)value, dest);
			return;
		case 14:
			WriteCribItemData((PlayerSave.CribItemData)value, dest);
			return;
		case 15:
			WriteCribLocationData((PlayerSave.CribLocationData)value, dest);
			return;
		case 16:
			WriteCribPlayerSaveData((PlayerSave.CribPlayerSaveData)value, dest);
			return;
		case 17:
			WriteCustomization((PlayerSave.Customization)value, dest);
			return;
		case 18:
			WriteFurnitureInventoryData((PlayerSave.FurnitureInventoryData)value, dest);
			return;
		case 19:
			WriteGameManagerSave((PlayerSave.GameManagerSave)value, dest);
			return;
		case 20:
			WriteGiftToSend((PlayerSave.GiftToSend)value, dest);
			return;
		case 21:
			WriteHudCanvasGroupState((PlayerSave.HudCanvasGroupState)value, dest);
			return;
		case 22:
			WriteIntCustomizationPair((PlayerSave.IntCustomizationPair)value, dest);
			return;
		case 23:
			WriteIntIntPair((PlayerSave.IntIntPair)value, dest);
			return;
		case 24:
			WriteIntListCustomizationPair((PlayerSave.IntListCustomizationPair)value, dest);
			return;
		case 25:
			WriteIntLongPair((PlayerSave.IntLongPair)value, dest);
			return;
		case 26:
			WriteIntStringPair((PlayerSave.IntStringPair)value, dest);
			return;
		case 27:
			WriteIntTaskSaveDataPair((PlayerSave.IntTaskSaveDataPair)value, dest);
			return;
		case 28:
			WriteInvitedGuest((PlayerSave.InvitedGuest)value, dest);
			return;
		case 29:
			WriteListCustomizations((PlayerSave.ListCustomizations)value, dest);
			return;
		case 30:
			WriteListListCustomizations((PlayerSave.ListListCustomizations)value, dest);
			return;
		case 31:
			WriteMiniGamePlayerInfo((PlayerSave.MiniGamePlayerInfo)value, dest);
			return;
		case 32:
			WriteTelrotecProjectInstance((PlayerSave.TelrotecProjectInstance)value, dest);
			return;
		case 33:
			WriteTelrotecProjectSaveData((PlayerSave.TelrotecProjectSaveData)value, dest);
			return;
		case 34:
			WriteTelrotecQuestInstance((PlayerSave.TelrotecQuestInstance)value, dest);
			return;
		case 35:
			WriteTelrotecQuestObjectiveInstance((PlayerSave.TelrotecQuestObjectiveInstance)value, dest);
			return;
		case 36:
			WriteTelrotecQuestSaveData((PlayerSave.TelrotecQuestSaveData)value, dest);
			return;
		case 37:
			WriteNonPromoProcedural((PlayerSave.NonPromoProcedural)value, dest);
			return;
		case 38:
			WriteNPCCustomizationsList((PlayerSave.NPCCustomizationsList)value, dest);
			return;
		case 39:
			WriteNPCDefinition((PlayerSave.NPCDefinition)value, dest);
			return;
		case 40:
			WriteNPCDefinitionList((PlayerSave.NPCDefinitionList)value, dest);
			return;
		case 41:
			WriteNPCDetails((PlayerSave.NPCDetails)value, dest);
			return;
		case 42:
			WriteNPCDetailsList((PlayerSave.NPCDetailsList)value, dest);
			return;
		case 43:
			WriteNPCOwnedCustomizationsList((PlayerSave.NPCOwnedCustomizationsList)value, dest);
			return;
		case 44:
			WriteOneTimeSale((PlayerSave.OneTimeSale)value, dest);
			return;
		case 45:
			WriteOneTimeSales((PlayerSave.OneTimeSales)value, dest);
			return;
		case 46:
			WritePlayerClothingData((PlayerSave.PlayerClothingData)value, dest);
			return;
		case 47:
			WritePlayerCurrentClothing((PlayerSave.PlayerCurrentClothing)value, dest);
			return;
		case 48:
			WritePlayerGameData((PlayerSave.PlayerGameData)value, dest);
			return;
		case 49:
			WritePlayerProjectData((PlayerSave.PlayerProjectData)value, dest);
			return;
		case 50:
			WritePrivateMessage((PlayerSave.PrivateMessage)value, dest);
			return;
		case 51:
			WritePrivateMessageHistory((PlayerSave.PrivateMessageHistory)value, dest);
			return;
		case 52:
			WritePrivateMessageHistoryFull((PlayerSave.PrivateMessageHistoryFull)value, dest);
			return;
		case 53:
			WritePrivateMessagePlayerHistory((PlayerSave.PrivateMessagePlayerHistory)value, dest);
			return;
		case 54:
			WriteProceduralManagerData((PlayerSave.ProceduralManagerData)value, dest);
			return;
		case 55:
			WriteProjectInstanceBasicData((PlayerSave.ProjectInstanceBasicData)value, dest);
			return;
		case 56:
			WriteProjectInstanceSerializeData((PlayerSave.ProjectInstanceSerializeData)value, dest);
			return;
		case 57:
			WriteProjectSaveData((PlayerSave.ProjectSaveData)value, dest);
			return;
		case 58:
			WriteProjectTaskMarker((PlayerSave.ProjectTaskMarker)value, dest);
			return;
		case 59:
			WritePromoProject((PlayerSave.PromoProject)value, dest);
			return;
		case 60:
			WriteQuestData((PlayerSave.QuestData)value, dest);
			return;
		case 61:
			WriteQuestEventData((PlayerSave.QuestEventData)value, dest);
			return;
		case 62:
			WriteQuestGoalData((PlayerSave.QuestGoalData)value, dest);
			return;
		case 63:
			WriteQuestOutcome((PlayerSave.QuestOutcome)value, dest);
			return;
		case 64:
			WriteQuestRewardData((PlayerSave.QuestRewardData)value, dest);
			return;
		case 65:
			WriteQuestSaveData((PlayerSave.QuestSaveData)value, dest);
			return;
		case 66:
			WriteQuestVarChangeData((PlayerSave.QuestVarChangeData)value, dest);
			return;
		case 67:
			WriteRapData((PlayerSave.RapData)value, dest);
			return;
		case 68:
			WriteRateMeData((PlayerSave.RateMeData)value, dest);
			return;
		case 69:
			WriteRecentNonPromoCSV((PlayerSave.RecentNonPromoCSV)value, dest);
			return;
		case 70:
			WriteSaveGroup((PlayerSave.SaveGroup)value, dest);
			return;
		case 71:
			WriteSaveSection((PlayerSave.SaveSection)value, dest);
			return;
		case 72:
			WriteScriptManagerData((PlayerSave.ScriptManagerData)value, dest);
			return;
		case 73:
			WriteScriptTimerInfo((PlayerSave.ScriptTimerInfo)value, dest);
			return;
		case 74:
			WriteSentGifts((PlayerSave.SentGifts)value, dest);
			return;
		case 75:
			WriteSongFinishedBracketChangeMessageSaveData((PlayerSave.SongFinishedBracketChangeMessageSaveData)value, dest);
			return;
		case 76:
			WriteSongInfo((PlayerSave.SongInfo)value, dest);
			return;
		case 77:
			WriteSongVoteReceivedMessage((PlayerSave.SongVoteReceivedMessage)value, dest);
			return;
		case 78:
			WriteStoredFurnitureItem((PlayerSave.StoredFurnitureItem)value, dest);
			return;
		case 79:
			WriteStoreSaveData((PlayerSave.StoreSaveData)value, dest);
			return;
		case 80:
			WriteStringStringPair((PlayerSave.StringStringPair)value, dest);
			return;
		case 81:
			WriteTaskManagerSaveData((PlayerSave.TaskManagerSaveData)value, dest);
			return;
		case 82:
			WriteTaskSaveData((PlayerSave.TaskSaveData)value, dest);
			return;
		case 83:
			WriteTweetInfo((PlayerSave.TweetInfo)value, dest);
			return;
		case 84:
			WriteUnSentPrivateMessage((PlayerSave.UnSentPrivateMessage)value, dest);
			return;
		case 85:
			WriteVariableTable((PlayerSave.VariableTable)value, dest);
			return;
		case 86:
			WriteVector2((PlayerSave.Vector2)value, dest);
			return;
		case 87:
			WriteWeekendEvent((PlayerSave.WeekendEvent)value, dest);
			return;
		case 88:
			WriteWeekendEvents((PlayerSave.WeekendEvents)value, dest);
			return;
		case 89:
			WriteWordDefMiniGameState((PlayerSave.WordDefMiniGameState)value, dest);
			return;
		case 90:
			WriteWordDefPlayerInfo((PlayerSave.WordDefPlayerInfo)value, dest);
			return;
		// A key outside 0 to 90 writes nothing and raises no error, so that object is silently
		// absent from the output.
		default:
			return;
		}
	}
	
	/// <summary>
	/// value is either an existing instance for the Read method to fill or null, in which case the
	/// Read method creates one. The object returned is the instance that was filled, so when value
	/// is null the caller must use the return value rather than value.
	/// </summary>
	protected override object Deserialize(int key, object value, ProtoReader source)
	{
		switch (key)
		{
		case 0:
			return ReadActiveCategory((PlayerSave.ActiveCategory)value, source);
		case 1:
			return ReadActiveGoal((PlayerSave.ActiveGoal)value, source);
		case 2:
			return ReadActiveQuest((PlayerSave.ActiveQuest)value, source);
		case 3:
			return ReadAlbumBackground((PlayerSave.AlbumBackground)value, source);
		case 4:
			return ReadAlbumCharacter((PlayerSave.AlbumCharacter)value, source);
		case 5:
			return ReadAlbumSave((PlayerSave.AlbumSave)value, source);
		case 6:
			return ReadAlbumSticker((PlayerSave.AlbumSticker)value, source);
		case 7:
			return ReadAlbumText((PlayerSave.AlbumText)value, source);
		case 8:
			return ReadBaseMiniGameState((PlayerSave.BaseMiniGameState)value, source);
		case 9:
			return ReadBrands((PlayerSave.Brands)value, source);
		case 10:
			return ReadBrandsData((PlayerSave.BrandsData)value, source);
		case 11:
			return ReadCompletedProject((PlayerSave.CompletedProject)value, source);
		case 12:
			return ReadContactDefinition((PlayerSave.ContactDefinition)value, source);
		case 13:
			return ReadContactsLists((PlayerSave.ContactsLists)value, source);
		case 14:
			return ReadCribItemData((PlayerSave.CribItemData)value, source);
		case 15:
			return ReadCribLocationData((PlayerSave.CribLocationData)value, source);
		case 16:
			return ReadCribPlayerSaveData((PlayerSave.CribPlayerSaveData)value, source);
		case 17:
			return ReadCustomization((PlayerSave.Customization)value, source);
		case 18:
			return ReadFurnitureInventoryData((PlayerSave.FurnitureInventoryData)value, source);
		case 19:
			return ReadGameManagerSave((PlayerSave.GameManagerSave)value, source);
		case 20:
			return ReadGiftToSend((PlayerSave.GiftToSend)value, source);
		case 21:
			return ReadHudCanvasGroupState((PlayerSave.HudCanvasGroupState)value, source);
		case 22:
			return ReadIntCustomizationPair((PlayerSave.IntCustomizationPair)value, source);
		case 23:
			return ReadIntIntPair((PlayerSave.IntIntPair)value, source);
		case 24:
			return ReadIntListCustomizationPair((PlayerSave.IntListCustomizationPair)value, source);
		case 25:
			return ReadIntLongPair((PlayerSave.IntLongPair)value, source);
		case 26:
			return ReadIntStringPair((PlayerSave.IntStringPair)value, source);
		case 27:
			return ReadIntTaskSaveDataPair((PlayerSave.IntTaskSaveDataPair)value, source);
		case 28:
			return ReadInvitedGuest((PlayerSave.InvitedGuest)value, source);
		case 29:
			return ReadListCustomizations((PlayerSave.ListCustomizations)value, source);
		case 30:
			return ReadListListCustomizations((PlayerSave.ListListCustomizations)value, source);
		case 31:
			return ReadMiniGamePlayerInfo((PlayerSave.MiniGamePlayerInfo)value, source);
		case 32:
			return ReadTelrotecProjectInstance((PlayerSave.TelrotecProjectInstance)value, source);
		case 33:
			return ReadTelrotecProjectSaveData((PlayerSave.TelrotecProjectSaveData)value, source);
		case 34:
			return ReadTelrotecQuestInstance((PlayerSave.TelrotecQuestInstance)value, source);
		case 35:
			return ReadTelrotecQuestObjectiveInstance((PlayerSave.TelrotecQuestObjectiveInstance)value, source);
		case 36:
			return ReadTelrotecQuestSaveData((PlayerSave.TelrotecQuestSaveData)value, source);
		case 37:
			return ReadNonPromoProcedural((PlayerSave.NonPromoProcedural)value, source);
		case 38:
			return ReadNPCCustomizationsList((PlayerSave.NPCCustomizationsList)value, source);
		case 39:
			return ReadNPCDefinition((PlayerSave.NPCDefinition)value, source);
		case 40:
			return ReadNPCDefinitionList((PlayerSave.NPCDefinitionList)value, source);
		case 41:
			return ReadNPCDetails((PlayerSave.NPCDetails)value, source);
		case 42:
			return ReadNPCDetailsList((PlayerSave.NPCDetailsList)value, source);
		case 43:
			return ReadNPCOwnedCustomizationsList((PlayerSave.NPCOwnedCustomizationsList)value, source);
		case 44:
			return ReadOneTimeSale((PlayerSave.OneTimeSale)value, source);
		case 45:
			return ReadOneTimeSales((PlayerSave.OneTimeSales)value, source);
		case 46:
			return ReadPlayerClothingData((PlayerSave.PlayerClothingData)value, source);
		case 47:
			return ReadPlayerCurrentClothing((PlayerSave.PlayerCurrentClothing)value, source);
		case 48:
			return ReadPlayerGameData((PlayerSave.PlayerGameData)value, source);
		case 49:
			return ReadPlayerProjectData((PlayerSave.PlayerProjectData)value, source);
		case 50:
			return ReadPrivateMessage((PlayerSave.PrivateMessage)value, source);
		case 51:
			return ReadPrivateMessageHistory((PlayerSave.PrivateMessageHistory)value, source);
		case 52:
			return ReadPrivateMessageHistoryFull((PlayerSave.PrivateMessageHistoryFull)value, source);
		case 53:
			return ReadPrivateMessagePlayerHistory((PlayerSave.PrivateMessagePlayerHistory)value, source);
		case 54:
			return ReadProceduralManagerData((PlayerSave.ProceduralManagerData)value, source);
		case 55:
			return ReadProjectInstanceBasicData((PlayerSave.ProjectInstanceBasicData)value, source);
		case 56:
			return ReadProjectInstanceSerializeData((PlayerSave.ProjectInstanceSerializeData)value, source);
		case 57:
			return ReadProjectSaveData((PlayerSave.ProjectSaveData)value, source);
		case 58:
			return ReadProjectTaskMarker((PlayerSave.ProjectTaskMarker)value, source);
		case 59:
			return ReadPromoProject((PlayerSave.PromoProject)value, source);
		case 60:
			return ReadQuestData((PlayerSave.QuestData)value, source);
		case 61:
			return ReadQuestEventData((PlayerSave.QuestEventData)value, source);
		case 62:
			return ReadQuestGoalData((PlayerSave.QuestGoalData)value, source);
		case 63:
			return ReadQuestOutcome((PlayerSave.QuestOutcome)value, source);
		case 64:
			return ReadQuestRewardData((PlayerSave.QuestRewardData)value, source);
		case 65:
			return ReadQuestSaveData((PlayerSave.QuestSaveData)value, source);
		case 66:
			return ReadQuestVarChangeData((PlayerSave.QuestVarChangeData)value, source);
		case 67:
			return ReadRapData((PlayerSave.RapData)value, source);
		case 68:
			return ReadRateMeData((PlayerSave.RateMeData)value, source);
		case 69:
			return ReadRecentNonPromoCSV((PlayerSave.RecentNonPromoCSV)value, source);
		case 70:
			return ReadSaveGroup((PlayerSave.SaveGroup)value, source);
		case 71:
			return ReadSaveSection((PlayerSave.SaveSection)value, source);
		case 72:
			return ReadScriptManagerData((PlayerSave.ScriptManagerData)value, source);
		case 73:
			return ReadScriptTimerInfo((PlayerSave.ScriptTimerInfo)value, source);
		case 74:
			return ReadSentGifts((PlayerSave.SentGifts)value, source);
		case 75:
			return ReadSongFinishedBracketChangeMessageSaveData((PlayerSave.SongFinishedBracketChangeMessageSaveData)value, source);
		case 76:
			return ReadSongInfo((PlayerSave.SongInfo)value, source);
		case 77:
			return ReadSongVoteReceivedMessage((PlayerSave.SongVoteReceivedMessage)value, source);
		case 78:
			return ReadStoredFurnitureItem((PlayerSave.StoredFurnitureItem)value, source);
		case 79:
			return ReadStoreSaveData((PlayerSave.StoreSaveData)value, source);
		case 80:
			return ReadStringStringPair((PlayerSave.StringStringPair)value, source);
		case 81:
			return ReadTaskManagerSaveData((PlayerSave.TaskManagerSaveData)value, source);
		case 82:
			return ReadTaskSaveData((PlayerSave.TaskSaveData)value, source);
		case 83:
			return ReadTweetInfo((PlayerSave.TweetInfo)value, source);
		case 84:
			return ReadUnSentPrivateMessage((PlayerSave.UnSentPrivateMessage)value, source);
		case 85:
			return ReadVariableTable((PlayerSave.VariableTable)value, source);
		case 86:
			return ReadVector2((PlayerSave.Vector2)value, source);
		case 87:
			return ReadWeekendEvent((PlayerSave.WeekendEvent)value, source);
		case 88:
			return ReadWeekendEvents((PlayerSave.WeekendEvents)value, source);
		case 89:
			return ReadWordDefMiniGameState((PlayerSave.WordDefMiniGameState)value, source);
		case 90:
			return ReadWordDefPlayerInfo((PlayerSave.WordDefPlayerInfo)value, source);
		// A key outside 0 to 90 returns null and reads nothing from source.
		default:
			return null;
		}
	}

	/// <summary>
	/// Reads one WordDefMiniGameState from the current message or sub-item. The nested ifs test
	/// field numbers 1 to 5 in turn, so fields may arrive in any order. A scalar field that appears
	/// twice, such as curWordIndex, keeps the last value read.
	/// </summary>
	private static PlayerSave.WordDefMiniGameState ReadWordDefMiniGameState(PlayerSave.WordDefMiniGameState instance, ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, so the same
		// loop serves at top level and when this state is nested inside a parent message.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								// Any field number other than 1 to 5 is stored on the instance as
								// extension data rather than dropped.
								if (instance == null)
								{
									// Each branch creates the instance only when it first needs
									// one and registers it through NoteObject before filling it.
									// The same three lines repeat in every branch because any
									// field may be the first to arrive.
									PlayerSave.WordDefMiniGameState wordDefMiniGameState = new PlayerSave.WordDefMiniGameState();
									ProtoReader.NoteObject(wordDefMiniGameState, source);
									instance = wordDefMiniGameState;
								}
								source.AppendExtensionData(instance);
							}
							else
							{
								if (instance == null)
								{
									PlayerSave.WordDefMiniGameState wordDefMiniGameState2 = new PlayerSave.WordDefMiniGameState();
									ProtoReader.NoteObject(wordDefMiniGameState2, source);
									instance = wordDefMiniGameState2;
								}
								// Field 5 holds repeated strings. They are appended to the list
								// taken from gameWordDefinitions, or to a new list when that is
								// null.
								List<string> list = instance.gameWordDefinitions;
								if (list == null)
								{
									list = new List<string>();
								}
								// The first string belongs to the header already consumed, so the
								// do-while reads before it tests. TryReadFieldHeader then reads
								// the next header only if it carries the same field number. For
								// three entries "a", "b" and "c" the body runs three times, and
								// the header after "c", whether another field or the end, is left
								// for the outer loop.
								int fieldNumber = source.FieldNumber;
								do
								{
									list.Add(source.ReadString());
								}
								while (source.TryReadFieldHeader(fieldNumber));
							}
						}
						else
						{
							if (instance == null)
							{
								PlayerSave.WordDefMiniGameState wordDefMiniGameState3 = new PlayerSave.WordDefMiniGameState();
								ProtoReader.NoteObject(wordDefMiniGameState3, source);
								instance = wordDefMiniGameState3;
							}
							// Field 4 holds repeated WordDefPlayerInfo sub-messages, collected in
							// the list taken from wordDefPlayersInfo or in a new list when that is
							// null.
							List<PlayerSave.WordDefPlayerInfo> list2 = instance.wordDefPlayersInfo;
							if (list2 == null)
							{
								list2 = new List<PlayerSave.WordDefPlayerInfo>();
							}
							int fieldNumber2 = source.FieldNumber;
							do
							{
								List<PlayerSave.WordDefPlayerInfo> list3 = list2;
								// StartSubItem limits the nested read to this element's bytes, so
								// the loop in ReadWordDefPlayerInfo stops at the element's end and
								// not at the end of the whole state. EndSubItem then closes the
								// element before the next header is tried.
								SubItemToken token = ProtoReader.StartSubItem(source);
								// Passing null makes each element a new WordDefPlayerInfo, so two
								// consecutive entries never merge into one object.
								PlayerSave.WordDefPlayerInfo item = ReadWordDefPlayerInfo(null, source);
								ProtoReader.EndSubItem(token, source);
								list3.Add(item);
							}
							while (source.TryReadFieldHeader(fieldNumber2));
						}
					}
					else
					{
						if (instance == null)
						{
							PlayerSave.WordDefMiniGameState wordDefMiniGameState4 = new PlayerSave.WordDefMiniGameState();
							ProtoReader.NoteObject(wordDefMiniGameState4, source);
							instance = wordDefMiniGameState4;
						}
						// Field 3 is a varint Int32. A later field 3 in the same message
						// overwrites this value.
						int curWordIndex = source.ReadInt32();
						instance.curWordIndex = curWordIndex;
					}
				}
				else
				{
					if (instance == null)
					{
						PlayerSave.WordDefMiniGameState wordDefMiniGameState5 = new PlayerSave.WordDefMiniGameState();
						ProtoReader.NoteObject(wordDefMiniGameState5, source);
						instance = wordDefMiniGameState5;
					}
					// Field 2 holds repeated strings read in the same way as field 5, one per
					// header, while the next header stays field 2.
					List<string> list4 = instance.gameWords;
					if (list4 == null)
					{
						list4 = new List<string>();
					}
					int fieldNumber3 = source.FieldNumber;
					do
					{
						list4.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(fieldNumber3));
				}
			}
			else
			{
				if (instance == null)
				{
					PlayerSave.WordDefMiniGameState wordDefMiniGameState6 = new PlayerSave.WordDefMiniGameState();
					ProtoReader.NoteObject(wordDefMiniGameState6, source);
					instance = wordDefMiniGameState6;
				}
				// Field 1 is a nested BaseMiniGameState. The current value is handed to
				// ReadBaseMiniGameState as the instance to fill, and the result is assigned back
				// only when it is non-null, so a null result leaves the existing baseMiniGameState
				// in place.
				PlayerSave.BaseMiniGameState val = instance.baseMiniGameState;
				SubItemToken token2 = ProtoReader.StartSubItem(source);
				PlayerSave.BaseMiniGameState val2 = ReadBaseMiniGameState(val, source);
				ProtoReader.EndSubItem(token2, source);
				if (val2 != null)
				{
					instance.baseMiniGameState = val2;
				}
			}
		}
		// When no field arrived and no instance was passed in, for example with a zero-length
		// message, a new default instance is created here, so this method never returns null.
		if (instance == null)
		{
			PlayerSave.WordDefMiniGameState wordDefMiniGameState7 = new PlayerSave.WordDefMiniGameState();
			ProtoReader.NoteObject(wordDefMiniGameState7, source);
			instance = wordDefMiniGameState7;
		}
		return instance;
	}

	/// <summary>
	/// Writes the known fields of one WordDefPlayerInfo, each only when it differs from its
	/// default, followed by any stored extension data. instance must be non-null, because GetType
	/// is called on it first.
	/// </summary>
	private static void WriteWordDefPlayerInfo(PlayerSave.WordDefPlayerInfo instance, ProtoWriter dest)
	{
		Type type = instance.GetType();
		// The check passes only when the runtime type is exactly WordDefPlayerInfo. Any derived
		// type is handed to TypeModel.ThrowUnexpectedSubtype before any field is written.
		if (type != typeof(PlayerSave.WordDefPlayerInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.WordDefPlayerInfo), type);
		}
		string zenmetorID = instance.zenmetorID;
		// Both null and empty strings are skipped, so a round trip turns an empty zenmetorID into
		// an absent one. The reader then leaves the field as it was, not as "".
		if (zenmetorID != null && zenmetorID != "")
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(zenmetorID, dest);
		}
		// wordDef uses the same skip rule under field 2. The field numbers here must stay in step
		// with the cases in ReadWordDefPlayerInfo.
		string wordDef = instance.wordDef;
		if (wordDef != null && wordDef != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(wordDef, dest);
		}
		// A voteCount of 0 is not written. Read into a new object it still comes back as 0, the
		// int default. Read into an existing object whose count is 5, the count stays 5 instead of
		// being reset to 0.
		int voteCount = instance.voteCount;
		if (voteCount != 0)
		{
			// The header for field 3 with the varint wire type fits in one byte, so a count of 3
			// costs two bytes in total.
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(voteCount, dest);
		}
		// Unknown fields captured by an earlier read are written after the known fields, so they
		// survive a read-and-write round trip through this type.
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// This mirrors WriteWordDefPlayerInfo: field 1 is zenmetorID, field 2 is wordDef, field 3 is
	/// voteCount. Any other field number goes to extension data.
	/// </summary>
	private static PlayerSave.WordDefPlayerInfo ReadWordDefPlayerInfo(PlayerSave.WordDefPlayerInfo instance, ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the message or sub-item. When this method is
		// called from ReadWordDefMiniGameState, the sub-item bounds make that the end of one list
		// element.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						// Fields other than 1, 2 and 3 go to extension data, which
						// WriteWordDefPlayerInfo writes back through AppendExtensionData.
						if (instance == null)
						{
							PlayerSave.WordDefPlayerInfo wordDefPlayerInfo = new PlayerSave.WordDefPlayerInfo();
							ProtoReader.NoteObject(wordDefPlayerInfo, source);
							instance = wordDefPlayerInfo;
						}
						source.AppendExtensionData(instance);
					}
					else
					{
						if (instance == null)
						{
							PlayerSave.WordDefPlayerInfo wordDefPlayerInfo2 = new PlayerSave.WordDefPlayerInfo();
							ProtoReader.NoteObject(wordDefPlayerInfo2, source);
							instance = wordDefPlayerInfo2;
						}
						// voteCount is read as a varint Int32, matching WireType.Variant in the
						// writer. Negative counts take ten bytes on the wire.
						int voteCount = source.ReadInt32();
						instance.voteCount = voteCount;
					}
				}
				else
				{
					if (instance == null)
					{
						PlayerSave.WordDefPlayerInfo wordDefPlayerInfo3 = new PlayerSave.WordDefPlayerInfo();
						ProtoReader.NoteObject(wordDefPlayerInfo3, source);
						instance = wordDefPlayerInfo3;
					}
					// An empty string on the wire is assigned as "", which WriteWordDefPlayerInfo
					// itself never produces because it skips empty strings.
					string text = source.ReadString();
					if (text != null)
					{
						instance.wordDef = text;
					}
				}
			}
			else
			{
				if (instance == null)
				{
					PlayerSave.WordDefPlayerInfo wordDefPlayerInfo4 = new PlayerSave.WordDefPlayerInfo();
					ProtoReader.NoteObject(wordDefPlayerInfo4, source);
					instance = wordDefPlayerInfo4;
				}
				string text2 = source.ReadString();
				// A null string leaves the current zenmetorID in place, the same as for wordDef.
				if (text2 != null)
				{
					instance.zenmetorID = text2;
				}
			}
		}
		// A zero-length element in wordDefPlayersInfo reaches this point with no fields read, so a
		// default WordDefPlayerInfo is created and the list in ReadWordDefMiniGameState never
		// receives null.
		if (instance == null)
		{
			PlayerSave.WordDefPlayerInfo wordDefPlayerInfo5 = new PlayerSave.WordDefPlayerInfo();
			ProtoReader.NoteObject(wordDefPlayerInfo5, source);
			instance = wordDefPlayerInfo5;
		}
		return instance;
	}
}
