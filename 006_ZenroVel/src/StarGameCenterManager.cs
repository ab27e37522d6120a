/*
 * An empty Unity component: its constructor, Start and Update do nothing.
 */
using UnityEngine;
using pellaNo.Manager;

public class StarGameCenterManager : MonoBehaviour
{
	public StarGameCenterManager()
	{

	}

	private void Start()
	{
		
	}
	
	private void Update()
	{

	}
}
