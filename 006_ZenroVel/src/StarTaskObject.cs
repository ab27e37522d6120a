/*
 * A Task subclass that holds one horizontal and one vertical direction; Start only runs the base
 * Task's Start.
 */
using pellaNo.GameSystems;
using UnityEngine;


public class StarTaskObject : Task 
{
	public enum 	HDirection 
	{
		Left,
		Right
	}
	
	public enum	VDirection
	{
		Up,
		Down
	}
	
	public HDirection 		m_HorDir;
	public VDirection		m_VerDir;
	
	public override void Start () 
	{
		base.Start();			
	}
}
