namespace pellaNo.GameSystems
{
    public partial class LocationData
    {
        /// The price of entering the location (StarNavBtnOptions shows the "cash" one).
        public Cost[] locationEntranceCosts = new Cost[0];
    }
}
