using System.Collections.Generic;
using pellaNo;
using pellaNo.Collections;
using UnityEngine;

public class StarProfileManager : MonoBehaviour
{
	static Dictionary<string, float> CumulativeTimes = new Dictionary<string, float>();

	public class ProfileInfo
	{
		public float startTime;
		public string message;
		public string name;

		public ProfileInfo(string newName, string newMessage)
		{
			startTime = Time.realtimeSinceStartup;
			message = newMessage;
			name = newName;
		}
	}

	static gtHashTable<ProfileInfo> startTimes = new gtHashTable<ProfileInfo>();

	public static void StartProfile(string name, string message)
	{

#if UNITY_EDITOR
		if(!startTimes.ContainsKey(name))
		{
			ProfileInfo newInfo = new ProfileInfo(name, message);
			startTimes.Add(name, newInfo);
		}
#endif
	}

	public static void StopProfile(string name)
	{
#if UNITY_EDITOR
		if(startTimes.ContainsKey(name))
		{
			AddToCumulative(name, Time.realtimeSinceStartup - startTimes[name].startTime);
			startTimes.Remove(name);
		}
#endif
	}

	public static void AddToCumulative(string name, float time)
	{
		if(!CumulativeTimes.ContainsKey(name))
		{
			CumulativeTimes.Add(name, 0);
			CumulativeTimes[name] += time;
		}
		else
		{
			CumulativeTimes[name] += time;
		}
	}

	public static void GetCumulativeTimes()
	{
		foreach(string key in CumulativeTimes.Keys)
		{
		}
	}

	public static void ClearCumulativeTimes()
	{
		CumulativeTimes.Clear();
	}
}
