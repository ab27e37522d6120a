/*
 * Holds a list of named script variables as a Unity asset, with a helper that builds a new
 * instance seeded with one text variable.
 */
using UnityEngine;

public class GlobalVariables : ScriptableObject 
{
    public const string Path = "GameContent/Variables/GlobalVariables";

    /// <summary>
    /// Puts the project's Resources folder in front of Path, giving
    /// "Assets/Resources/GameContent/Variables/GlobalVariables".
    /// </summary>
    public static string AssetPath 
    {
        get
        {
            return "Assets/Resources/"+Path;
        }
    }

    public ScriptVariable[] Variables;

    public static void CreatAsset()
    {
        GlobalVariables obj = ScriptableObject.CreateInstance<GlobalVariables>();

        // Seeds the new instance with a single text-typed variable whose default is empty.
        obj.Variables = new ScriptVariable[]
        {
            new ScriptVariable()
            {
                category = GameScript.Categories.Other,
                defaultValue = string.Empty,
                type = VariableTypes.text,
                varName = "DefaultVar"
            }
        };

        obj.name = "GlobalVariables";
    }
}

[System.Serializable]
public class ScriptVariable 
{
    public string varName;
    /// <summary>
    /// Kept as a string whatever the declared type.
    /// </summary>
    public string defaultValue;
    public GameScript.Categories category;
    public VariableTypes type;
}
