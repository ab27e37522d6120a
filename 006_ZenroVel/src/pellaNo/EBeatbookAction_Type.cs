namespace pellaNo
{
public enum EBeatbookAction_Type	// Private GlullaBy Events
{
    // Incremented out of numerical order to prevent conflicts with outside events
    SetInteractableCribs = 3050,
    /// <summary>
    /// The block runs 3050 to 3058, between EEnableHud_Type (3000 to 3028) and EPlayer_Type (3100).
    /// New members must stay below 3100.
    /// </summary>
    SetInteractableChangeOutfit = 3051,
    SetInteractableFriendsTab = 3052,
    SetInteractableInboxTab = 3053,
    SetInteractableMessagesTab = 3054,
    EditAboutMe = 3055,
    EditMotto = 3056,
    SetInteractableTopBarButtons = 3057,
    RemovedNoticeFromList = 3058
};
}
