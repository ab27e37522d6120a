using UnityEngine;

using pellaNo;

public class StarVariableHider : MonoBehaviour
{

    public string check_variable;
    public int hide_object_variable = 0;

    // Use this for initialization
    void Start()
    {
        // Active only while the variable differs from the hide value. Update only ever hides it,
        // and once inactive, Update stops running.
        gameObject.SetActive(gtVariableTable.GetValue(check_variable) == hide_object_variable ? false : true);
    }

    // Update is called once per frame
    void Update()
    {

        if (gtVariableTable.GetValue(check_variable) == hide_object_variable)
        {
            gameObject.SetActive(false);
        }

    }
}
