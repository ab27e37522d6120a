/*
 * Marks a background layer that TelrotecBG scans for tiles, and stores grid coordinates that
 * default to -1.
 */
using UnityEngine;

public class TelrotecBGLayer : MonoBehaviour
{
	public int gridPosX = -1;
	public int gridPosY = -1;

	void Start()
	{

	}

	void Update()
	{

	}
}
