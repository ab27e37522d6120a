/*
 * Abstract base for save objects that write to and read from a MemoryStream. The default Save only
 * clears the save mark, and the default Load does nothing.
 */
using System.IO;
using pellaNo;
using pellaNo.Collections;
using ProtoBuf;

namespace StarSaveManager
{
	public abstract class ProtoSave
	{
		bool _markForSave = true;
        public bool markForSave
        {
            get
            {
                return true;
            }
            set
            {
                _markForSave = value;
            }
        }
		
		public virtual void Save(ref MemoryStream m)
		{
            //save not marked always.
			markForSave = false;
		}

		public virtual void Load(MemoryStream m)
		{
		}
        
	}
}
