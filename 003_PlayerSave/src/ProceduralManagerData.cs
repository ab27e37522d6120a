/*
 * Holds the saved state of procedural content as a protobuf-net contract: an ID, a cooldown, a
 * most-recent marker and three repeated lists. The serializer matches each property by its
 * ProtoMember tag, not by its name, so these tag numbers must stay fixed for existing saves to
 * keep loading. Fields read with tags this class does not declare are kept in the extension object
 * and written back out.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace PlayerSave
{
	[Serializable, ProtoContract(Name=@"ProceduralManagerData")]
	public class ProceduralManagerData : IExtensible
	{
		/// <summary>
		/// Tag 1. With IsRequired false and a DefaultValue of 0, a value of 0 is not written, and
		/// it reads back as this initializer.
		/// </summary>
		private int _proceduralID = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proceduralID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int proceduralID
		{
			get { return _proceduralID; }
			set { _proceduralID = value; }
		}
		private uint _cooldownTime = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cooldownTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint cooldownTime
		{
			get { return _cooldownTime; }
			set { _cooldownTime = value; }
		}
		/// <summary>
		/// The list is readonly and created up front, so it is never null. When loading, the
		/// serializer adds items to this same instance.
		/// </summary>
		private readonly List<NonPromoProcedural> _nonPromos = new List<NonPromoProcedural>();
		[global::ProtoBuf.ProtoMember(3, Name=@"nonPromos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<NonPromoProcedural> nonPromos
		{
			get { return _nonPromos; }
		}
		
		/// <summary>
		/// Tag 4 holds NonPromoProcedural items, the same element type as tag 3. Tag 6 below holds
		/// RecentNonPromoCSV items instead. Both tags are read and written.
		/// </summary>
		private readonly List<NonPromoProcedural> _OBSOLETE_recentNonPromos = new List<NonPromoProcedural>();
		[global::ProtoBuf.ProtoMember(4, Name=@"OBSOLETE_recentNonPromos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<NonPromoProcedural> OBSOLETE_recentNonPromos
		{
			get { return _OBSOLETE_recentNonPromos; }
		}

		private int _mostRecentNonPromoCSV = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mostRecentNonPromoCSV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mostRecentNonPromoCSV
		{
			get { return _mostRecentNonPromoCSV; }
			set { _mostRecentNonPromoCSV = value; }
		}
		private readonly List<RecentNonPromoCSV> _recentNonPromos = new List<RecentNonPromoCSV>();
		[global::ProtoBuf.ProtoMember(6, Name=@"recentNonPromos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<RecentNonPromoCSV> recentNonPromos
		{
			get { return _recentNonPromos; }
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
    
}
