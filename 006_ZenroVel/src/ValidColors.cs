/*
 * Holds three designer-edited groups of named color arrays and looks up a whole array or one
 * random color by name, checking character colors, then built-in colors, then named colors.
 */
using System;
using UnityEngine;
using System.Linq;

[CreateAssetMenu()]
public class ValidColors : ScriptableObject
{
	[Serializable]
	public class NamedColorArray
	{
		public string colorName;
		public Color[] colors;
		public NamedColorArray(string name)
		{
			this.colorName = name;
		}
	}
	public NamedColorArray[] characterColors;
	public NamedColorArray[] builtInColors;
	public NamedColorArray[] namedColors;

	public Color[] GetColorArrayByName(string colorArrayName)
	{
		var charColorArray = from col in characterColors
				where col.colorName == colorArrayName
				select col;
		var sceneColors = from col in builtInColors
				where col.colorName == colorArrayName
				select col;
		var namedColorArray = from col in namedColors
			where col.colorName == colorArrayName
				select col;
		
		// The queries run lazily here, so the first match in characterColors wins and a name
		// repeated across groups resolves to the earliest group.
		foreach(var cha in charColorArray)
		{
			return cha.colors;
		}
		foreach(var det in sceneColors)
		{
			return det.colors;
		}
		// Gives null when no group has the name.
		return namedColorArray.Select(namedColorArr => namedColorArr.colors).FirstOrDefault();
	}

	public Color GetRandomColor(string colorArrayName)
	{
		var colorArray = GetColorArrayByName(colorArrayName);
		if (colorArray == null)
		{
			// An unknown name yields white.
			return Color.white;
		}
		return GetRandomColor(colorArray);

	}

	public Color GetRandomColor(Color[] colorArray)
	{
		if (colorArray.Length == 0)
		{
			// An empty array returns (-1,-1,-1), which lies outside the normal 0 to 1 color range.
			return new Color(-1,-1,-1);
		}
		// The integer Range excludes its upper bound, so for 4 colors the index is 0 to 3.
		var randomNumber = UnityEngine.Random.Range(0, colorArray.Length);
		return colorArray[randomNumber];
	}


	public bool HasColorArrayByName(string colorName)
	{
		return characterColors.Union(builtInColors).Union(namedColors).Any(c => c.colorName == colorName);
	}
}
