/*
 * Saves a player's project-side state as a protobuf-net contract: invited guests, two lists of
 * completed projects, songs, a bracket weight and two lists of song-related messages. Each list is
 * readonly and getter-only, so loading appends into the instances created here. The only settable
 * member is bracketWeight.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace PlayerSave
{
	[Serializable, ProtoContract(Name=@"PlayerProjectData")]
	public class PlayerProjectData : IExtensible
	{
		private readonly List<InvitedGuest> _guests = new List<InvitedGuest>();
		
		/// <summary>
		/// Both lists hold CompletedProject, but under tags 2 and 3. An item reloads into whichever
		/// list it was saved from.
		/// </summary>
		private readonly List<CompletedProject> _completedProjectsWindows = new List<CompletedProject>();
		
		private readonly List<CompletedProject> _completedProjectsReviews = new List<CompletedProject>();
		
		private readonly List<SongInfo> _songs = new List<SongInfo>();
		
		/// <summary>
		/// Written as a plain varint and omitted when 0; a negative weight would take ten bytes
		/// because the format is not zigzag.
		/// </summary>
		private int _bracketWeight;
		
		private readonly List<SongVoteReceivedMessage> _songVoteReceivedMessages = new List<SongVoteReceivedMessage>();
		
		private readonly List<SongFinishedBracketChangeMessageSaveData> _songFinishedBracketChangeMessages = new List<SongFinishedBracketChangeMessageSaveData>();
	
		[ProtoMember(1, Name=@"guests", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<InvitedGuest> guests
		{
			get { return _guests; }
		}

		[ProtoMember(2, Name=@"completedProjectsWindows", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<CompletedProject> completedProjectsWindows
		{
			get { return _completedProjectsWindows; }
		}

		[ProtoMember(3, Name=@"completedProjectsReviews", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<CompletedProject> completedProjectsReviews
		{
			get { return _completedProjectsReviews; }
		}

		[ProtoMember(4, Name=@"songs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<SongInfo> songs
		{
			get { return _songs; }
		}
	
		[DefaultValue(0)]
		[ProtoMember(5, IsRequired = false, Name=@"bracketWeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int bracketWeight
		{
			get { return _bracketWeight; }
			set { _bracketWeight = value; }
		}
		[ProtoMember(6, Name=@"songVoteReceivedMessages", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<SongVoteReceivedMessage> songVoteReceivedMessages
		{
			get { return _songVoteReceivedMessages; }
		}

		[ProtoMember(7, Name=@"songFinishedBracketChangeMessages", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<SongFinishedBracketChangeMessageSaveData> songFinishedBracketChangeMessages
		{
			get { return _songFinishedBracketChangeMessages; }
		}
		/// <summary>
		/// Keeps fields under tags this class does not declare, so they are written back on the
		/// next save.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
