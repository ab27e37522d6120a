// Stands in for the customer-support bridge (ACSManager). No support service is reached from this
// machine: user data goes nowhere and there are never support notifications.

public class ACSManager
{
    private static ACSManager mInstance;

    public static bool Exists
    {
        get { return mInstance != null; }
    }

    public static ACSManager Instance
    {
        get
        {
            Init();
            return mInstance;
        }
    }

    public static void Init()
    {
        if (mInstance == null)
        {
            mInstance = new ACSManager();
        }
    }

    public void SetUserId()
    {
    }

    public void SetUserData()
    {
    }

    public void QueryNotifications()
    {
    }
}
