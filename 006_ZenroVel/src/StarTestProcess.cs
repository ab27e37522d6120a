/*
 * Keeps a registry of coroutine test cases grouped by TESTCASES name and runs a group's cases one
 * after another on StarGameManager. A type registers cases through a public static
 * StarRegisterTestCase method, which reflection finds across the executing assembly. This class
 * registers a run-everything case plus one success case and one fail case. During startup
 * PrepareTestSystem only advances the load stage.
 */
using UnityEngine;
using System.Collections;
using System;
using pellaNo;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;


public class StarTestProcess : MonoBehaviour
{
    // list of all testcase queue
    static Dictionary<string, List<TestCase>> TestList = new Dictionary<string, List<TestCase>>();
    static string CurTestFunctionName = string.Empty;
    static string CurTestKeyName = string.Empty;
    public enum TESTCASES
    {
        TEST_ALL = 0,
        TEST_CHARCTERS,
        TEST_BASE_CASES,
        TEST_SCENE
        // populate test cases on the flow of development
    }
    public delegate IEnumerator TestCase();
    public static void PrepareTestSystem()
    {
        StarGameManager.Instance.StartCoroutine(RunTestSystem());
    }

    private static IEnumerator RunTestSystem()
    {
        StarProjectLoadScene.NextLoadStage();
        yield break;
    }

    static IEnumerator RunTestCases( string TestKey ) {      
      // Each case is awaited to completion, and CurTestFunctionName and CurTestKeyName name the
      // one currently running.
      for (int i = 0; i < TestList[TestKey].Count; i ++) {
         CurTestFunctionName = TestList[TestKey][i].Method.Name;
         CurTestKeyName = TestKey;
         yield return StarGameManager.Instance.StartCoroutine(TestList[TestKey][i]());
      }
    }

    public static void TestLog ( string logText ) {
      
    }

    public static void TestFinish( bool success ) {
      
    }
    /// <summary>
    /// Creates a key's list on first use. Adding the same delegate twice makes it run twice.
    /// </summary>
    public static void AddTestCase(TESTCASES caseType, TestCase caseFunction, string desc) {
        string typeName = caseType.ToString ();
        if (TestList.ContainsKey (typeName) == false) {
            TestList.Add (typeName, new List<TestCase> ());
        }
        TestList[typeName].Add (caseFunction);
    }

    private static void RegisterTestCases () {
        List<Type> myTypes = new List<Type> ();
        myTypes = System.Reflection.Assembly.GetExecutingAssembly ().GetTypes().ToList();
        foreach (Type type in myTypes) {
            // Only public static methods named StarRegisterTestCase match. Invoke passes no
            // arguments, so a matching method with parameters would throw.
            if (type.GetMethod ("StarRegisterTestCase", BindingFlags.Static | BindingFlags.Public) != null) {
                type.GetMethod ("StarRegisterTestCase", BindingFlags.Public
                    | BindingFlags.Static).Invoke (null,null);
            }
        }
    }

    public static void StarRegisterTestCase() {
        AddTestCase (TESTCASES.TEST_ALL, RunAllTests, "Runs every test case");
        AddTestCase (TESTCASES.TEST_BASE_CASES, TestSuccess, "will return a success case");
        AddTestCase (TESTCASES.TEST_BASE_CASES, TestFail, "will return a fail case");
    }

    /// <summary>
    /// Skips the TEST_ALL group so that it does not start itself again. It then restores the
    /// current names that RunTestCases overwrote.
    /// </summary>
    static IEnumerator RunAllTests() {
        string tempTestFunctionName = CurTestFunctionName;
        string tempTestKeyName = CurTestKeyName;
        foreach (string key in TestList.Keys) {
            if (key == TESTCASES.TEST_ALL.ToString())
                continue;
            yield return StarGameManager.Instance.StartCoroutine(RunTestCases(key));
        }
        CurTestFunctionName = tempTestFunctionName;
        CurTestKeyName = tempTestKeyName;
        TestFinish (true);
    }

    static IEnumerator TestSuccess () {
        TestFinish (true);
        yield break;
    }
    static IEnumerator TestFail () {
        TestFinish (false);
        yield break;
    }
    static void ForceCrash() {
    }
}
