/*
 * Remembers which crib and clothing store item ids the player has already seen, as two hash sets
 * saved through the protobuf save system. Marking an id adds it once, flags the data for saving
 * and raises the matching callback; marking it again does nothing. Save copies both sets into a
 * new proto message and Load replaces them, keeping the current sets when deserialization returns
 * null.
 */
using System.Collections.Generic;
using System.IO;

using PlayerSaveSerializers;

using ProtoBuf.Meta;

public partial class StarPlayerInfo : UnityEngine.MonoBehaviour
{
    public class StoreSave : StarSaveManager.ProtoSave
    {
        private HashSet<int> seenCribItems = new HashSet<int>();
        private HashSet<int> seenClothingItems = new HashSet<int>();

        /// <summary>
        /// Invoked with the id only the first time it is marked seen.
        /// </summary>
        public System.Action<int> CribItemSeen;

        public System.Action<int> ClothingItemSeen;

        public StoreSave()
        {
        }

        public void MarkCribItemSeen(int id)
        {
            if (seenCribItems.Contains(id) == false)
            {
                seenCribItems.Add(id);
                markForSave = true;
                if (CribItemSeen != null)
                {
                    CribItemSeen(id);
                }
            }
        }

        public bool HasSeenCribItem(int id)
        {
            return seenCribItems.Contains(id);
        }

        public void MarkClothingItemSeen(int id)
        {
            if (seenClothingItems.Contains(id) == false)
            {
                seenClothingItems.Add(id);
                markForSave = true;
                if (ClothingItemSeen != null)
                {
                    ClothingItemSeen(id);
                }
            }
        }
        public bool HasSeenClothingItem(int id)
        {
            return seenClothingItems.Contains(id);
        }

        public override void Save(ref System.IO.MemoryStream m)
        {
            // A new message on every save, so nothing from an earlier save carries over; the ids
            // come out in whatever order the hash sets enumerate them.
            PlayerSave.StoreSaveData saveData = new PlayerSave.StoreSaveData();
            saveData.seenCribItems.AddRange(seenCribItems);
            saveData.seenClothingItems.AddRange(seenClothingItems);
            StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);

            base.Save(ref m);
        }

        public override void Load(System.IO.MemoryStream m)
        {
            var saveData = (PlayerSave.StoreSaveData)StarProtoBufSerialization.PlayerSerializer.Deserialize(m, null, typeof(PlayerSave.StoreSaveData));
            if (saveData != null)
            {
                seenCribItems = new HashSet<int>(saveData.seenCribItems);
                seenClothingItems = new HashSet<int>(saveData.seenClothingItems);
            }
        }
    }
}
