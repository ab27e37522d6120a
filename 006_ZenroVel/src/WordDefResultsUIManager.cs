/*
 * Fills the results panel with the word and the given definition. It then shows one reused row per
 * player entry that has a definition or belongs to the local user. Each row shows that entry's
 * definition, vote count and player name. Rows from definitionObjects are hidden first and then
 * filled in list order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using pellaNo.Manager;

public class WordDefResultsUIManager : MonoBehaviour
{
	public List<GameObject> definitionObjects = new List<GameObject>();

	public Text wordText;
	public Text definitionText;

	public void Init(string word, string definition, List<PlayerSave.WordDefPlayerInfo> wordDefPlayerInfo)
	{
		// A null list or an empty row list leaves everything unchanged, word labels included.
		if(wordDefPlayerInfo == null || definitionObjects.Count == 0)
		{
			return;
		}

		Safe.SetText(wordText, word);
		Safe.SetText(definitionText, definition);

		for(int i = 0; i < definitionObjects.Count; i++)
		{
			Safe.SetActive(definitionObjects[i], false);
		}

		int index = 0;

		for(int i = 0; i < wordDefPlayerInfo.Count; i++)
		{
			// The local player's row appears even when their definition is empty.
			if(!string.IsNullOrEmpty(wordDefPlayerInfo[i].wordDef) || wordDefPlayerInfo[i].zenmetorID == NetworkUserProxy.Instance.ZenmetorId)
			{
				// Entries past the row count are skipped; with 5 qualifying entries and 4 rows,
				// the fifth is not shown.
				if(index < definitionObjects.Count)
				{
					Transform definitionTransform = definitionObjects[index].transform.Find("Definition");
					
					if(definitionTransform != null)
					{
						Text text = definitionTransform.gameObject.GetComponent<Text>();

						Safe.SetText(text, wordDefPlayerInfo[i].wordDef);
						// A row is activated only when it has a "Definition" child, but index
						// still advances, so a row without one stays hidden.
						Safe.SetActive(definitionObjects[index], true);
					}

					definitionTransform = definitionObjects[index].transform.Find("VoteCount");

					if(definitionTransform != null)
					{
						Text text = definitionTransform.gameObject.GetComponent<Text>();

						Safe.SetText(text, wordDefPlayerInfo[i].voteCount.ToString());
					}

					definitionTransform = definitionObjects[index].transform.Find("PlayerName");

					if(definitionTransform != null)
					{
						Text text = definitionTransform.gameObject.GetComponent<Text>();

						// The displayed name is looked up from the entry's zenmetorID.
						Safe.SetText(text, ChatWrapper.Instance.GetPlayerName(wordDefPlayerInfo[i].zenmetorID));
					}

					index++;
				}
			}
		}
	}
}
