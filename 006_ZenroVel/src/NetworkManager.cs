/*
 * Holds the process-wide networking state behind one instance created when the type is first used.
 * That state is a pool of general workers, one dedicated long-poll worker, the server base hosts,
 * and the session security record that requests attach and replies refresh. Request classes start
 * RestCall or LongPollRestCall as coroutines to hand themselves to a worker, and read Hostname to
 * build their URLs. They also call GetPayloadSecurity before serializing and pass each reply's
 * record back through ValidatePayloadSecurity. The long-poll security record is a copy derived
 * from the main one, so the main record must be set before that copy is first built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using AppProtos;
using static Zenmetor.Plugins.AJavaTools;
using UnityEngine;
using static StarLogger;
using AppProtoSerializers;

public class NetworkManager
{
	//PRODUCTION
	private string _hostname = "https://prod.backend.example/starBackend";
	private string _longPollingHostName = "https://ums-prod.backend.example/starBackend";


	/// <summary>
	/// With a pool of one worker, general requests run one at a time; a second RestCall waits until
	/// that worker is back in the idle list.
	/// </summary>
	private const int NUM_WORKERS = 1;
	private NetworkRestWorker[] _workers = new NetworkRestWorker[NUM_WORKERS];
	/// <summary>
	/// The idle and busy lists are handed by reference to every worker through SetLists; this class
	/// itself only ever moves workers from idle to busy.
	/// </summary>
	private List<NetworkRestWorker> _workersIdle = new List<NetworkRestWorker>(NUM_WORKERS);
	private List<NetworkRestWorker> _workersBusy = new List<NetworkRestWorker>(NUM_WORKERS);
	/// <summary>
	/// Kept outside the idle and busy lists, so long-poll traffic neither blocks nor is blocked by
	/// general requests.
	/// </summary>
	private NetworkRestWorker _longPollWorker;

	private PayloadSecurity _payloadSecurity;
	private PayloadSecurity _longPollingPayloadSecurity;
	private string _key = "YOUR_HASH_KEY";

	public StarGameDataDownload downloadManager;

	public string gameDataUrl = string.Empty;
	MySerializer _mySerializer = new MySerializer();
	public UserWebInfo userInfo =  new UserWebInfo();


	/// <summary>
	/// Runs once, while _instance is initialized, and dereferences StarGameManager.Instance, so
	/// that manager must exist the first time NetworkManager is touched. DontDestroyOnLoad keeps
	/// the download manager and the workers alive across scene loads.
	/// </summary>
	private NetworkManager()
	{
		var obj = new GameObject("StarDownloadManager");
		downloadManager = obj.AddComponent<StarGameDataDownload>();
		GameObject.DontDestroyOnLoad(downloadManager);
		if(StarGameManager.Instance.newNetUser)
		{
			NetworkUserProxy obj_net_UserProxy = NetworkUserProxy.Instance;
			obj_net_UserProxy.ClientLoginId = string.Empty;
			obj_net_UserProxy.FacebookLoginId = string.Empty;
		}

		for (int i = 0; i < _workers.Length; i++)
		{
			var worker = new GameObject("NetWorker" + i);
			_workers[i] = worker.AddComponent<NetworkRestWorker>();
			_workers[i].SetLists(ref _workersIdle, ref _workersBusy);
			GameObject.DontDestroyOnLoad(_workers[i]);
			_workersIdle.Add(_workers[i]);
		}

		var longPollWorker = new GameObject("NetWorkerLongPoller");
		_longPollWorker = longPollWorker.AddComponent<NetworkRestWorker>();
		GameObject.DontDestroyOnLoad(longPollWorker);
	}

	private static readonly NetworkManager _instance = new NetworkManager();

	public NetworkRestWorker longPollWorker { get { return _longPollWorker; } private set { } }
	public MySerializer MySerializer {get{ return _mySerializer; } }
	public static NetworkManager Instance {
		get {
			return _instance;
		}
	}

	/// <summary>
	/// A SERVER_OVERRIDE of QA_SERVER, TEST_SERVER or PROD_SERVER picks a fixed host and wins over
	/// anything stored by the setter or SetUrl; any other value falls back to _hostname. The setter
	/// ignores null or empty input.
	/// </summary>
	public string Hostname
	{
		get
		{
			if (Properties.GetProperty("SERVER_OVERRIDE", string.Empty).Equals("QA_SERVER"))
			{
				return "https://qa.backend-dev.example/starBackend";
			}
			else if (Properties.GetProperty("SERVER_OVERRIDE", string.Empty).Equals("TEST_SERVER"))
			{
				return "https://test.backend-dev.example/starBackend";
			}
			else if (Properties.GetProperty("SERVER_OVERRIDE", string.Empty).Equals("PROD_SERVER"))
			{
				return "https://prod.backend.example/starBackend";
			}
			return _hostname;
		}
		set
		{
			if (!string.IsNullOrEmpty(value))
			{
				_hostname = value;
			}
		}
	}

	/// <summary>
	/// Same override rules as Hostname, applied to the separate long-polling host.
	/// </summary>
	public string LongPollingHostname
	{
		get
		{
			if (Properties.GetProperty("SERVER_OVERRIDE", string.Empty).Equals("QA_SERVER"))
			{
				return "https://ums-qa.backend-dev.example/starBackend";
			}
			else if (Properties.GetProperty("SERVER_OVERRIDE", string.Empty).Equals("TEST_SERVER"))
			{
				return "https://ums-test.backend-dev.example/starBackend";
			}
			else if (Properties.GetProperty("SERVER_OVERRIDE", string.Empty).Equals("PROD_SERVER"))
			{
				return "https://ums-prod.backend.example/starBackend";
			}
			return _longPollingHostName;
		}
		set
		{
			if (!string.IsNullOrEmpty(value))
			{
				_longPollingHostName = value;
			}
		}
	}

	/// <summary>
	/// Adopts the server config's serverPath entry as the base host; an empty entry keeps the
	/// current one.
	/// </summary>
	public void SetUrl(){
		
		var hostname = StarServerEndpoint.GetServerConfigValue("serverPath");
		
		if (hostname != string.Empty) 
		{
			_hostname = hostname;
		}
		
	}
	


	/// <summary>
	/// Must run under StartCoroutine. It yields a frame at a time while no worker is idle, then
	/// moves the last idle worker to the busy list and allocates the call. It finishes at hand-off,
	/// not when the request completes.
	/// </summary>
	public System.Collections.IEnumerator RestCall(NetworkRestCall restCall)
	{
		// now don't make this please more than x calls at the same time
		while (_workersIdle.Count == 0)
		{
			yield return null;
		}

		int workerIndex = _workersIdle.Count - 1;


		if (workerIndex < 0)
		{
			yield break;
		}

		var worker = _workersIdle[workerIndex];
		_workersIdle.RemoveAt(workerIndex);
		_workersBusy.Add(worker);
		worker.Allocate(restCall);
	}

	/// <summary>
	/// Waits frame by frame until the long-poll worker has no call in progress, then gives it this
	/// one.
	/// </summary>
	public System.Collections.IEnumerator LongPollRestCall(NetworkRestCall restCall)
	{

		while (_longPollWorker.InRestCall())
		{
			yield return null;
		}
		_longPollWorker.Allocate(restCall);
	}

	/// <summary>
	/// A null record returns false and keeps the previous session, whereas SetPayloadSecurity
	/// stores null as well.
	/// </summary>
	public bool ValidatePayloadSecurity(PayloadSecurity payloadSecurity)
	{
		if (payloadSecurity == null)
		{
			return false;
		}

		_payloadSecurity = payloadSecurity;
		return true;
	}

	public bool SetPayloadSecurity(PayloadSecurity payloadSecurity)
	{
		_payloadSecurity = payloadSecurity;
		return true;
	}

	/// <summary>
	/// Only the session key of the long-poll copy changes, and building that copy first needs the
	/// main record to be set.
	/// </summary>
	public bool ValidateLongPollingPayloadSecurity(PayloadSecurity payloadSecurity)
	{
		if (payloadSecurity == null)
		{
			return false;
		}

		if (_longPollingPayloadSecurity == null)
		{
			_longPollingPayloadSecurity = GetLongPollingPayloadSecurity();
		}

		_longPollingPayloadSecurity.sessionKey = payloadSecurity.sessionKey;
		return true;
	}

	public bool SetLongPollingPayloadSecurity(PayloadSecurity payloadSecurity)
	{
		_longPollingPayloadSecurity = payloadSecurity;
		return true;
	}

	/// <summary>
	/// On first use, or after ClearLongPollingPayloadSecurity, this copies the id, session key and
	/// user id from the main record. Every call then re-syncs syncSeq and sessionKey, so the copy
	/// follows the main session.
	/// </summary>
	public PayloadSecurity GetLongPollingPayloadSecurity()
	{
		if (_longPollingPayloadSecurity == null)
		{
			_longPollingPayloadSecurity = new PayloadSecurity();
			_longPollingPayloadSecurity.zenmetorId = _payloadSecurity.zenmetorId;
			_longPollingPayloadSecurity.sessionKey = _payloadSecurity.sessionKey;
			_longPollingPayloadSecurity.userId = _payloadSecurity.userId;
		}

		_longPollingPayloadSecurity.syncSeq = _payloadSecurity.syncSeq;
		_longPollingPayloadSecurity.sessionKey = _payloadSecurity.sessionKey;
		return _longPollingPayloadSecurity;
	}


	public void ClearLongPollingPayloadSecurity()
	{
		_longPollingPayloadSecurity = null;
	}

	public PayloadSecurity GetPayloadSecurity()
	{
		return _payloadSecurity;
	}



	/// <summary>
	/// The hashed buffer is the body followed by the UTF-8 bytes of session key plus _key, or of
	/// _key alone when no session exists. For example, a 10-byte body with 6 key bytes gives a
	/// 16-byte buffer: the body at 0–9 and the key at 10–15.
	/// </summary>
	public string ComputeHash(ref System.IO.MemoryStream stream)
	{
		string s1 = string.Empty;
		if (_payloadSecurity != null)
		{
			s1 = _payloadSecurity.sessionKey + _key;
		}
		else
		{
			s1 = _key;
		}

		Byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(s1);
		Byte[] result = new Byte[keyBytes.Length + stream.Length];
		System.Array.Copy(stream.ToArray(), 0, result, 0, stream.Length);
		System.Array.Copy(keyBytes, 0, result, stream.Length, keyBytes.Length);

		return Network.Security.MD5Hash(result);
	}

	/// <summary>
	/// Returns the same platform value on every device; RestInit sends it as the client OS.
	/// </summary>
	public AppProtos.OsEnum GetPlatform()
	{
		return AppProtos.OsEnum.GOOGLE;
	}
}


public class NetworkMessage
{
	public NetworkMessage()
	{
	}
}
