/*
 * Keeps a project-invite button, which requires a StarUIImage, visible only while no project rules
 * it out. Each frame, when has_project is nonzero and an active project exists, the button is
 * deactivated if that project is at stage WaitForWorkingFinished or its parent carries a
 * StarNPCComponent. TESTER builds, begins and advances a project from the sample_test_project
 * definition, then reloads the scene. OnDestroy removes variables keyed by the parent's name plus
 * special_event.
 */
using UnityEngine;
using pellaNo.GameSystems;
using pellaNo.Manager;

using pellaNo.UI;
using pellaNo;
using pellaNo.Objects;

[RequireComponent(typeof(StarUIImage))]
public class StarProjectInviteButton : MonoBehaviour
{
    //Spawned on an invite plane so you can spawn your friend.

    StarContactsWindow contactsWindow;

    public void OnInviteContactClicked()
    {
    }

    private void TESTER()
    {
        SProjectDef projDef = pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.GetProjectDefByName(gtHelpers.Hash("sample_test_project"));
        SProjectPrefix prefix = null;
        if (projDef.numPrefixes > 0)
        {
            prefix = pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.GetPrefixById(projDef.prefixNames[0]);
        }
        ProjectInstance instance = pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.CreateProjectInstance(projDef, prefix, 0.0f);

        pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.BeginProject(instance);
        pellaNo.Objects.gtStaticComponent<pellaNo.Manager.ProjectManager>.Instance.SucceedProjectStage(instance);

        pellaNo.Manager.gtGameManager.StartSceneTransition(Application.loadedLevelName);
    }

    void Start()
    {
    }

    void OnDestroy()
    {
        // Keys use the parent object's name, so they pair with values set for the same anchor,
        // such as guest_invited_<name> written by StarPartyInviteButton.
        gtVariableTable.RemoveValue(transform.parent.gameObject.name + "_npc_invited_friend_level");
        gtVariableTable.RemoveValue(transform.parent.gameObject.name + "_npc_invited_romance_level");
        gtVariableTable.RemoveValue("guest_invited_" + transform.parent.gameObject.name);
        gtVariableTable.RemoveValue("special_event");
    }

    // Update is called once per frame
    void Update()
    {
        if (gtVariableTable.GetValue(gtHelpers.Hash("has_project")) != 0)
        {
            ProjectInstance projInstance = pellaNo.Objects.gtStaticComponent<ProjectManager>.Instance.CurrActiveProject;

            // has_project can be nonzero while CurrActiveProject is null; that frame is skipped.
            if (projInstance == null)
                return;

            EProjectStage stage = (EProjectStage)projInstance.basicData.stage;
            if (stage == EProjectStage.WaitForWorkingFinished)
            {
                gameObject.SetActive(false);
            }

            // Runs regardless of the stage check, so a button under an NPC is hidden whenever a
            // project is active.
            if (transform.parent != null && transform.parent.GetComponent<StarNPCComponent>() != null)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
