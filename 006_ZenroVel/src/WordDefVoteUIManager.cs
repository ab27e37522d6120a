/*
 * Fills the vote panel with one row for each other player's non-empty definition. Clicking a row's
 * button raises a VoteForPlayer event carrying that player's id. Rows are hidden first and then
 * filled in list order from definitionObjects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using pellaNo;
using pellaNo.Manager;

public class WordDefVoteUIManager : MonoBehaviour
{
	public List<GameObject> definitionObjects = new List<GameObject>();

	public Text wordText;

	public void Init(string word, List<PlayerSave.WordDefPlayerInfo> wordDefPlayerInfo)
	{
		if(wordDefPlayerInfo == null || definitionObjects.Count == 0)
		{
			return;
		}

		Safe.SetText(wordText, word);

		for(int i = 0; i < definitionObjects.Count; i++)
		{
			Safe.SetActive(definitionObjects[i], false);
		}

		int index = 0;

		for(int i = 0; i < wordDefPlayerInfo.Count; i++)
		{
			// Empty definitions and the local player's own definition are never offered as rows.
			if(string.IsNullOrEmpty(wordDefPlayerInfo[i].wordDef) || wordDefPlayerInfo[i].zenmetorID == NetworkUserProxy.Instance.ZenmetorId)
			{
				continue;
			}

			if(index < definitionObjects.Count)
			{
				Transform definitionTransform = definitionObjects[index].transform.Find("Definition");
				
				if(definitionTransform != null)
				{
					Text text = definitionTransform.gameObject.GetComponent<Text>();
					
					Safe.SetText(text, wordDefPlayerInfo[i].wordDef);
					Safe.SetActive(definitionObjects[index], true);

					// Copying the id into a local gives each click handler its own value instead
					// of the shared loop variable.
					string voteGetterZenmetorID = wordDefPlayerInfo[i].zenmetorID;

					Button button = definitionObjects[index].GetComponentInChildren<Button>();

					if(button != null)
					{
						button.onClick.AddListener(() => { gtGameManager.instance.EventHandler.Raise(new gtEvent(MiniGameManager.WordDefEvent.VoteForPlayer, voteGetterZenmetorID)); });
					}

					// index advances only when a "Definition" child exists, so a row lacking one
					// is reused for the next entry.
					index++;
				}
			}
		}
	}

	private void Start ()
	{
	}

	private void Update ()
	{

	}
}
