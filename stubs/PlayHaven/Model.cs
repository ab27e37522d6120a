// Stands in for the PlayHaven SDK's reply classes that 006's PlayHaven/Delegates.cs names. No
// PlayHaven content is requested here, so none of them is ever made.

namespace PlayHaven
{
    public class Error
    {
    }

    public class Reward
    {
    }

    public class Purchase
    {
    }
}
