/*
 * On Start, fills this object's Text with the variable-table string found by the hash of
 * m_string_var, with its placeholders filled in.
 */
using UnityEngine;

using pellaNo;
using UnityEngine.UI;

public class StarTextString : MonoBehaviour
{
    public string m_string_var;
    void Start()
    {
        Text Text_DISPLAY = gameObject.GetComponent<Text>();

        if (Text_DISPLAY)
        {
            Text_DISPLAY.text = gtVariableTable.FillInString(gtVariableTable.GetString(gtHelpers.Hash(m_string_var)));
        }
    }
}
