/*
 * Serializable record of one crew member's reward, built empty for serialization or from a project
 * NPC's ID and rewards given.
 */
using UnityEngine;

[System.Serializable]
public class AssistanceCrewData
{
    public string name;
    public string crewType;
    public int rewardAmount;

    public AssistanceCrewData(){}

    public AssistanceCrewData(TelrotecProjectNPC projectNpc)
    {
        this.name = projectNpc.NpcID;
        this.crewType = "Crew";
        this.rewardAmount = projectNpc.RewardsGiven;
    }
}
