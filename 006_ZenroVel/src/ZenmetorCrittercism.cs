/*
 * Static wrapper that forwards each crash-reporting call unchanged to CrittercismAndroid and
 * returns whatever that class returns. Only BeginTransaction and EndTransaction add logic: they
 * return early when running inside the Unity editor.
 */
using UnityEngine;

public static class ZenmetorCrittercism
{
    /// <summary>
    /// ZenmetorCrittercismInit.Awake calls this overload with its CrittercismAppID field, then
    /// destroys itself.
    /// </summary>
    public static void Init(string CrittercismAppID)
    {
        CrittercismAndroid.Init(CrittercismAppID);
    }

    public static void Init(string CrittercismAppID, CrittercismConfig config)
    {
        CrittercismAndroid.Init(CrittercismAppID, config);
    }

    public static bool DidCrashOnLastLoad()
    {
        return CrittercismAndroid.DidCrashOnLastLoad();
    }

    public static void SetLogUnhandledExceptionAsCrash(bool value)
    {
        CrittercismAndroid.SetLogUnhandledExceptionAsCrash(value);
    }

    public static bool GetLogUnhandledExceptionAsCrash()
    {
        return CrittercismAndroid.GetLogUnhandledExceptionAsCrash();
    }

    public static void LogHandledException(System.Exception e)
    {
        CrittercismAndroid.LogHandledException(e);
    }

    public static void LeaveBreadcrumb(string breadcrumb)
    {
        CrittercismAndroid.LeaveBreadcrumb(breadcrumb);
    }

    public static void SetUsername(string username)
    {
        CrittercismAndroid.SetUsername(username);
    }

    public static void SetMetadata(string[] keys, string[] values)
    {
        CrittercismAndroid.SetMetadata(keys, values);
    }

    /// <summary>
    /// The value comes first and the key second, the same order CrittercismAndroid.SetValue
    /// receives them.
    /// </summary>
    public static void SetValue(string val, string key)
    {
        CrittercismAndroid.SetValue(val, key);
    }

    public static void BeginTransaction(string transactionName)
    {
		// In the editor no transaction is started; FailTransaction and CancelTransaction have no
		// such check and still reach the Android class.
		if (Application.isEditor)
			return;
        CrittercismAndroid.BeginTransaction(transactionName);
    }

    public static void EndTransaction(string transactionName)
    {
		// This is the same editor check as BeginTransaction, so begin and end are skipped together
		// in the editor.
		if (Application.isEditor)
			return;
        CrittercismAndroid.EndTransaction(transactionName);
    }

    public static void FailTransaction(string transactionName)
    {
        CrittercismAndroid.FailTransaction(transactionName);
    }

    public static void CancelTransaction(string transactionName)
    {
        CrittercismAndroid.CancelTransaction(transactionName);
    }
}
