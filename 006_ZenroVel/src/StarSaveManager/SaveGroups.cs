using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using DG.Tweening;

namespace StarSaveManager
{
	/// <summary>
	/// Fixed grouping of save record type codes; each group lists the four-letter codes saved or
	/// loaded together.
	/// </summary>
	public class SaveGroups {
		static public List<SaveGroupType> groups = new List<SaveGroupType>();

		/// <summary>
		/// Clears first so calling this again rebuilds the five groups instead of appending
		/// duplicates.
		/// </summary>
		static public void setUpSaveGroups() {
			groups.Clear();

			SaveGroupType group1 = new SaveGroupType();
			group1.SaveGroupName = "GROUP_GAMEINFO";
			group1.SaveTypes.Add("SPID"); //SPID -- GameConfigurationReference object
			group1.SaveTypes.Add("GMSD"); //GMSD -- Game table data
			group1.SaveTypes.Add("SVSD"); //SVSD -- Server table data
			group1.SaveTypes.Add("PFID"); //PFID -- Player file info
			group1.SaveTypes.Add("STID"); //STID -- Social table info
			group1.SaveTypes.Add("SMSD"); //SMSD -- Single message info
			groups.Add(group1);

			SaveGroupType group2 = new SaveGroupType();
			group2.SaveGroupName = "GROUP_QUESTINFO";
			group2.SaveTypes.Add("QDSD"); //QDSD -- Quest data
			group2.SaveTypes.Add("NQSD"); //NQSD -- Qol quest data
			group2.SaveTypes.Add("PQSD"); //PQSD -- PH quest data
			groups.Add(group2);

			SaveGroupType group3 = new SaveGroupType();
			group3.SaveGroupName = "GROUP_CLOTHINGINFO";
			group3.SaveTypes.Add("PCID"); //PCID -- Pet clothing info
			groups.Add(group3);

			SaveGroupType group4 = new SaveGroupType();
			group4.SaveGroupName = "GROUP_PROJECTINFO";
			group4.SaveTypes.Add("PPID"); //PPID -- Pet project info
			group4.SaveTypes.Add("PMSD"); //PMSD -- Pet defaults
			// TMSD is grouped with the pet project records.
			group4.SaveTypes.Add("TMSD");
			group4.SaveTypes.Add("NPSD"); //NPSD -- Pet settings
			groups.Add(group4);

			SaveGroupType group5 = new SaveGroupType();
			group5.SaveGroupName = "GROUP_PRIVATEMESSAGEINFO";
			group5.SaveTypes.Add("MHSD"); //MHSD -- Message History
			groups.Add(group5);
		}



		/// <summary>
		/// A named group and its ordered list of record type codes; the list starts empty.
		/// </summary>
		public class SaveGroupType {
			public string SaveGroupName;
			public List<string> SaveTypes = new List<string>();
		}
	}
}
