/*
 * Holds the four word-definition panels and their managers, and hides every panel on Awake. It
 * exposes Show and Init methods that forward to the matching panel or manager. Init and Show are
 * separate calls: filling a panel never activates it, and showing one never refills it. Each Init
 * returns without action when its manager is unassigned.
 */
using System.Collections.Generic;
using UnityEngine;
using pellaNo.Manager;

public class WordDefMiniGameUIManager : MonoBehaviour
{
	public GameObject wordDefEntryUI;
	public GameObject wordDefVoteUI;
	public GameObject wordDefResultsUI;
	public GameObject wordDefFinalResultsUI;
	
	public WordDefMiniGameDefEntryManager wordDefEntryUIManager;
	public WordDefVoteUIManager wordDefVoteUIManager;
	public WordDefResultsUIManager wordDefResultsUIManager;
	public WordDefFinalResultsUIManager wordDefFinalResultsManager;

	private void Awake()
	{
		// Panels start hidden, and each appears only through its own Show method.
		Safe.SetActive(wordDefEntryUI, false);
		Safe.SetActive(wordDefVoteUI, false);
		Safe.SetActive(wordDefResultsUI, false);
		Safe.SetActive(wordDefFinalResultsUI, false);
	}

	public void SetWordToDefine(string word)
	{
		// A null or empty word is ignored, and the label keeps its previous text.
		if(wordDefEntryUIManager == null || string.IsNullOrEmpty(word))
		{
			return;
		}

		wordDefEntryUIManager.SetWordToDefine(word);
	}

	public void ShowWordEntryUI(bool b)
	{
		Safe.SetActive(wordDefEntryUI, b);
	}

	public void ShowWordVoteUI(bool b)
	{
		Safe.SetActive(wordDefVoteUI, b);
	}

	/// <summary>
	/// The list is passed through unfiltered; the vote manager decides which entries become rows.
	/// </summary>
	public void InitWordVoteUI(string word, List<PlayerSave.WordDefPlayerInfo> wordDefPlayerInfo)
	{
		if(wordDefVoteUIManager == null)
		{
			return;
		}

		wordDefVoteUIManager.Init(word, wordDefPlayerInfo);
	}

	public void ShowResultsUI(bool b)
	{
		Safe.SetActive(wordDefResultsUI, b);
	}

	public void InitWordVoteResultsUI(string word, string definition, List<PlayerSave.WordDefPlayerInfo> wordDefPlayerInfo)
	{
		if(wordDefResultsUIManager == null)
		{
			return;
		}

		wordDefResultsUIManager.Init(word, definition, wordDefPlayerInfo);
	}

	/// <summary>
	/// The state object is forwarded without a null check.
	/// </summary>
	public void InitFinalResultsUI(PlayerSave.BaseMiniGameState baseGameState)
	{
		if(wordDefFinalResultsManager == null)
		{
			return;
		}
		
		wordDefFinalResultsManager.Init(baseGameState);
	}

	public void ShowFinalResults(bool b)
	{
		Safe.SetActive(wordDefFinalResultsUI, b);
	}
}
