using System;
using System.Collections.Generic;

namespace pellaNo.GameSystems
{
	/// <summary>
	/// The definition of one project (a recording, performance, date, hangout, party ...): its
	/// names, platform and genre, the role and prefixes it uses, its audition and working stages
	/// and what finishing it sets. ProjectManager keeps one per project name; a ProjectInstance
	/// runs it. Procedural projects build one at run time.
	/// </summary>
	[Serializable]
	public class SProjectDef
	{
		public string name;
		public int nameHash;
		public string nameDesc;
		public string platform;
		public string genre;
		public EProjectType type;

		/// <summary>
		/// The hash of the role name (an SProjectRole id).
		/// </summary>
		public int roleName;
		public int numPrefixes;
		/// <summary>
		/// The ids of the prefixes (SProjectPrefix ids) the project may get.
		/// </summary>
		public int[] prefixNames = new int[0];

		public SProjectNpc[] pNpcs = new SProjectNpc[0];

		public SProjectStage auditionStage = new SProjectStage();
		public SProjectStage workingStage = new SProjectStage();

		public string auditionMusic;
		public string workingMusic;

		/// <summary>
		/// "type:param:param;type2..." quest events raised when the project is done.
		/// </summary>
		public string finishEvents;
		/// <summary>
		/// "name=value;..." variables set when the project is done.
		/// </summary>
		public string finishVars;
	}

	/// <summary>
	/// One stage of a project: the scenes it is played in and the NPCs placed in them.
	/// </summary>
	[Serializable]
	public class SProjectStage
	{
		public List<SProjectStageScene> scenes = new List<SProjectStageScene>();
		public int numPlacedNpcs;
		public SProjectPlacedNpc[] pPlacedNpcs = new SProjectPlacedNpc[0];
	}

	/// <summary>
	/// A scene of a project stage, by name and by the hash of its name.
	/// </summary>
	[Serializable]
	public class SProjectStageScene
	{
		public string name;
		public int hashName;
	}

	/// <summary>
	/// An NPC type that takes part in a project.
	/// </summary>
	[Serializable]
	public class SProjectNpc
	{
		public string npcTypeName;
	}

	/// <summary>
	/// Where a stage puts one of the project's NPCs: the index into SProjectDef.pNpcs, the hash of
	/// the scene (Hash("none") for the stage's first scene) and the anchor node.
	/// </summary>
	[Serializable]
	public class SProjectPlacedNpc
	{
		public int npcIndex;
		public int location;
		public string anchorNodeName;
	}
}
