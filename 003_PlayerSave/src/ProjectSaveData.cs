/*
 * Top-level list of saved project instances: one repeated field, tag 1, whose elements are
 * ProjectInstanceSerializeData messages.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PlayerSave
{
	[Serializable, ProtoContract(Name=@"ProjectSaveData")]
	public class ProjectSaveData : IExtensible
	{
		/// <summary>
		/// Readonly and created up front, so it is never null. Loading adds entries into this same
		/// list.
		/// </summary>
		private readonly List<ProjectInstanceSerializeData> _projectTable = new List<ProjectInstanceSerializeData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"projectTable", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ProjectInstanceSerializeData> projectTable
		{
			get { return _projectTable; }
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
