/*
 * Records an open crew slot index and its required occupation.
 */
using gt = pellaNo;

public class TelrotecUnoccupiedCrewSlot
{
    public StarContactManager.CrewOccupationType CharacterOccupationFilter;
    public int Slot = -1;
}
