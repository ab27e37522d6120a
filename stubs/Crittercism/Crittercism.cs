// Stands in for the Crittercism crash-reporting SDK (CrittercismAndroid, CrittercismIOS,
// CrittercismConfig). Nothing is reported anywhere: each call writes one log line.

using UnityEngine;

public class CrittercismConfig
{
}

public static class CrittercismAndroid
{
    private static bool logUnhandledExceptionAsCrash;

    public static void Init(string appID)
    {
        Debug.Log("Crittercism: init " + appID);
    }

    public static void Init(string appID, CrittercismConfig config)
    {
        // The config is ignored in this stub, while the Crittercism SDK applies its settings when
        // it starts.
        Init(appID);
    }

    public static bool DidCrashOnLastLoad()
    {
        // This stub always gives false, unlike the Crittercism SDK, which tells whether the
        // previous run ended in a crash.
        return false;
    }

    public static void SetLogUnhandledExceptionAsCrash(bool value)
    {
        logUnhandledExceptionAsCrash = value;
    }

    public static bool GetLogUnhandledExceptionAsCrash()
    {
        return logUnhandledExceptionAsCrash;
    }

    public static void LogHandledException(System.Exception e)
    {
        Debug.Log("Crittercism: handled exception " + e);
    }

    public static void LeaveBreadcrumb(string breadcrumb)
    {
        Debug.Log("Crittercism: breadcrumb " + breadcrumb);
    }

    public static void SetUsername(string username)
    {
        Debug.Log("Crittercism: username " + username);
    }

    public static void SetMetadata(string[] keys, string[] values)
    {
        Debug.Log("Crittercism: metadata " + string.Join(",", keys) + " = " + string.Join(",", values));
    }

    public static void SetValue(string value, string key)
    {
        Debug.Log("Crittercism: value " + key + " = " + value);
    }

    public static void BeginTransaction(string transactionName)
    {
        Debug.Log("Crittercism: begin " + transactionName);
    }

    public static void EndTransaction(string transactionName)
    {
        Debug.Log("Crittercism: end " + transactionName);
    }

    public static void FailTransaction(string transactionName)
    {
        Debug.Log("Crittercism: fail " + transactionName);
    }

    public static void CancelTransaction(string transactionName)
    {
        Debug.Log("Crittercism: cancel " + transactionName);
    }
}

public static class CrittercismIOS
{
    public static void LogHandledException(System.Exception e)
    {
        Debug.Log("Crittercism: handled exception " + e);
    }
}
