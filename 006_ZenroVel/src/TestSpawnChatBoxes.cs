/*
 * Spawns a random chat box image under Canvas and, for AliveTime seconds, keeps it over a randomly
 * chosen StarCharacterMover. Each frame, a point above the character is projected to the screen
 * through the main camera, then back onto the chat box's plane through the canvas camera.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TestSpawnChatBoxes : MonoBehaviour
{
	public Image[] ChatBoxes;
	public float AliveTime;
	public Canvas Canvas;

	public void Spawn()
	{
		var characters = FindObjectsOfType<StarCharacterMover>();
		var character = characters[Random.Range(0, characters.Length)];

		var imageToSpawn = ChatBoxes[Random.Range(0, ChatBoxes.Length)];
		var chatBox = Instantiate(imageToSpawn);
		chatBox.transform.parent = Canvas.transform;
		chatBox.rectTransform.localPosition = Vector3.zero;

		StartCoroutine(LinkChatBoxWithCharacter(character.gameObject, chatBox));
	}

	private IEnumerator LinkChatBoxWithCharacter(GameObject character, Image chatBox)
	{
		var currentTime = 0f;
		while(currentTime < AliveTime)
		{
			var charPosition = character.transform.position;
			// Raises the anchor 6.5 units in y and 3.5 in z above the character's position.
			charPosition.y += 6.5f;
			charPosition.z += 3.5f;
		    var screenPoint = RectTransformUtility.WorldToScreenPoint(Camera.main, charPosition);
			Vector3 worldPoint;
		    // When the screen point does not land on the rect's plane, the box keeps its previous
		    // position for that frame.
		    if (RectTransformUtility.ScreenPointToWorldPointInRectangle(chatBox.rectTransform, screenPoint, Canvas.worldCamera, out worldPoint))
			{
				chatBox.rectTransform.position = worldPoint;
			}
			currentTime += Time.deltaTime;
			// After AliveTime the box stays wherever it was last placed; only the following stops.
			yield return null;
		}
	}
}
