/*
 * Drives tutorial guidance. After every scene change it reads a list named from the tutorial
 * chapter and the scene, and sends each entry to the quest event handler as a key with parameters.
 * The static handlers forward those events to the instance on the game manager. They make a finger
 * scroll to an object, point an arrow at one, or reveal the next HUD group. Pointing requests that
 * cannot run yet are queued and retried until they succeed. The finger, pointer and HUD toggle are
 * found lazily under /SceneHudCanvas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using pellaNo;

/// <summary>
/// A pointing request kept until the pointer is free and its target objects can be found.
/// </summary>
public class PendingPointTo
{
    public string targetName;
    public string direction;
    public bool isBlocking;

    public PendingPointTo(string target_name, string dir, bool blocking) {
        targetName = target_name;
        direction = dir;
        isBlocking = blocking;
    }
}

public class StarFTUEGuide : MonoBehaviour
{
    public static readonly char[] splitChar = { ':' };
    static readonly char[] point_target_splitchar = { '@' };

    StarFTUEScrollHand scrollHand;
    StarFTUEPointer pointArrow;
    StarFTUEHudToggle hudToggle;

    GameObject pendingScrollTarget;
    Queue<PendingPointTo> pointToQueue = new Queue<PendingPointTo>();

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        // The head request is retried every frame while the pointer is idle, and it leaves the
        // queue only on success, so later requests keep their order behind it.
        if (pointArrow != null && !pointArrow.isPointing && pointToQueue.Count > 0) {
            PendingPointTo top = pointToQueue.Peek();
            if (PointTo(top.targetName, top.direction, top.isBlocking)) {
                pointToQueue.Dequeue();
            }
        }
    }

    /// <summary>
    /// When ftue3_done is 1, the guide hides its helpers and disables itself, which also stops
    /// Update. Otherwise it subscribes to post-scene-change events.
    /// </summary>
    public void Init() {
        if (gtVariableTable.GetValue("ftue3_done") == 1) {
            if (scrollHand != null) {
                scrollHand.gameObject.SetActive(false);
            }
            if (pointArrow != null) {
                pointArrow.gameObject.SetActive(false);
            }

            enabled = false;
        } else {
            // connect to scene change events.
            StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.PostSceneChange, OnPostSceneChange);
        }
    }

    private void AssignGuideControllers() {
        if (scrollHand == null) {
            GameObject finger_obj = GameObject.Find("/SceneHudCanvas/FTUEFinger");
            if (finger_obj != null) {
                scrollHand = finger_obj.GetComponent<StarFTUEScrollHand>();
            }
            if (scrollHand == null) {
            }
        }
        if (pointArrow == null) {
            GameObject point_arrow_obj = GameObject.Find("/SceneHudCanvas/FTUEPointer");
            if (point_arrow_obj != null) {
                pointArrow = point_arrow_obj.GetComponent<StarFTUEPointer>();
            }
            if (pointArrow == null) {
            }
        }

        if (hudToggle == null) {
            GameObject hud = GameObject.Find("/SceneHudCanvas");
            if (hud != null) {
                hudToggle = hud.GetComponent<StarFTUEHudToggle>();
            }
            if (hud == null) {
            }
        }
    }

    // callback for scene changes.
    public void OnPostSceneChange(gtEvent evt) {
        AssignGuideControllers();

        int chapter = gtVariableTable.GetValue("ftue3");
        string sceneName = Application.loadedLevelName;

        // For example, chapter 2 in scene "store" gives "ftue_guide:2store", or
        // "ftue_guide:2store_boy" for a boy player. The store gets no guide once
        // store_guide_complete is 1.
        string eventListKey = "ftue_guide:" + chapter.ToString() + sceneName;
        if (sceneName == "store") {
            if (gtVariableTable.GetValue("store_guide_complete") == 1) {
                return;
            }

            if (StarPlayerInfo.Instance.m_isBoy) {
                eventListKey = eventListKey + "_boy";
            }
        }

        // The list is looked up by the hash of that key, and when no such list exists the scene
        // gets no guide events.
        int key_hash = gtHelpers.Hash(eventListKey);
        if (gtVariableTable.ListManager.ListExists(key_hash)) {
            pellaNo.Manager.SList list = gtVariableTable.ListManager.GetList(key_hash);
            pellaNo.Manager.QuestEventData[] questEvents = new pellaNo.Manager.QuestEventData[list.numItems];
            for (int i = 0; i < list.numItems; ++i) {
                // Empty parts are dropped, so "a:b::c" gives key "a" and parameters ["b", "c"],
                // and later parameters shift left.
                string[] eventParams = list[i].Split(splitChar, System.StringSplitOptions.RemoveEmptyEntries);

                string evtKey = eventParams[0];
                if (eventParams.Length > 1) {
                    List<string> evtParamList = new List<string>(eventParams.Length - 1);
                    for (int j = 1; j < eventParams.Length; ++j) {
                        evtParamList.Add(eventParams[j]);
                    }

                    questEvents[i] = new pellaNo.Manager.QuestEventData(evtKey, evtParamList);
                }
                else {
                    questEvents[i] = new pellaNo.Manager.QuestEventData(evtKey);
                }
            }

            // Every entry is parsed before any is dispatched, and events fire in list order.
            for (int i = 0; i < questEvents.Length; ++i) {
                StarQuestEventHandler.QuestEvent(questEvents[i]);
            }
        }
    }

    /// <summary>
    /// Called when the pointer finishes, so the next queued request can start without waiting for
    /// Update.
    /// </summary>
    public void OnPointToComplete() {
        if (pointToQueue.Count == 0) {
            return;
        }
        PendingPointTo top = pointToQueue.Peek();
        if (PointTo(top.targetName, top.direction, top.isBlocking)) {
            pointToQueue.Dequeue();
        }
    }

    public void HandlePointToEvt(string objName, string direction, string blocking) {
        if (pointArrow == null) {
            GameObject point_arrow_obj = GameObject.Find("/SceneHudCanvas/FTUEPointer");
            if (point_arrow_obj != null) {
                pointArrow = point_arrow_obj.GetComponent<StarFTUEPointer>();
            }
            if (pointArrow == null) {
                return;
            }
        }

        // Any non-empty text makes the request blocking, whatever it says.
        bool shouldBlock = blocking != null && blocking.Length > 0;

        // queue up a pointing event if we're already busy pointing or more events are already waiting in queue
        if (pointArrow.isPointing || pointToQueue.Count > 0) {
            pointToQueue.Enqueue(new PendingPointTo(objName, direction, shouldBlock));
        }
        else {
            // A request that fails now, for example because its target is not yet in the scene, is
            // queued for retry.
            if (!PointTo(objName, direction, shouldBlock)) {
                pointToQueue.Enqueue(new PendingPointTo(objName, direction, shouldBlock));
            }
        }
    }

    /// <summary>
    /// Returns true only when a pointing action was issued. It returns false when the pointer is
    /// missing or not ready, or when a named object is not found.
    /// </summary>
    public bool PointTo(string objName, string direction, bool blocking) {
        if (pointArrow == null) {
            GameObject point_arrow_obj = GameObject.Find("/SceneHudCanvas/FTUEPointer");
            if (point_arrow_obj != null) {
                pointArrow = point_arrow_obj.GetComponent<StarFTUEPointer>();
            }
            if (pointArrow == null) {
                return false;
            }
        }

        if (!pointArrow.isReady) {
            return false;
        }

        // A name of the form "X@Y" finds both objects and passes both to the pointer. Only the
        // first two parts are used.
        string[] this_and_target_obj = objName.Split(point_target_splitchar, System.StringSplitOptions.RemoveEmptyEntries);
        if (this_and_target_obj.Length > 1) {
            GameObject arrowObj = GameObject.Find(this_and_target_obj[0]);
            GameObject targetObj = GameObject.Find(this_and_target_obj[1]);

            if (arrowObj == null) {
                return false;
            }

            if (targetObj == null) {
                return false;
            }

            pointArrow.PointAtObject(arrowObj, targetObj, direction, blocking);

            return true;
        }
        else {
            GameObject targetObj = GameObject.Find(objName);
            if (targetObj == null) {
                return false;
            }

            pointArrow.PointAtObject(targetObj, direction, blocking);

            return true;
        }
    }

    public void StopScrolling() {
        if (scrollHand == null) {
            GameObject finger_obj = GameObject.Find("/SceneHudCanvas/FTUEFinger");
            if (finger_obj != null) {
                scrollHand = finger_obj.GetComponent<StarFTUEScrollHand>();
            }
            if (scrollHand == null) {
                return;
            }
        }

        scrollHand.Deactivate();
    }

    public void ScrollTo(string objName) {
        if (scrollHand == null) {
            GameObject finger_obj = GameObject.Find("/SceneHudCanvas/FTUEFinger");
            if (finger_obj != null) {
                scrollHand = finger_obj.GetComponent<StarFTUEScrollHand>();
            }
            if (scrollHand == null) {
                return;
            }
        }

        // The finger is enabled and activated before the target is looked up, so a missing target
        // leaves it active without a new target.
        scrollHand.enabled = true;
        scrollHand.Activate();
        GameObject targetObj = GameObject.Find(objName);
        if (targetObj == null) {
            return;
        }

        scrollHand.SetTarget(targetObj);
    }

    public void ShowNextHud() {
        if (hudToggle == null) {
            GameObject hud = GameObject.Find("/SceneHudCanvas");
            if (hud != null) {
                hudToggle = hud.GetComponent<StarFTUEHudToggle>();
            }
            if (hud == null) {
                return;
            }
        }

        hudToggle.EnableNextHudElement();
    }


    /// <summary>
    /// These static handlers take quest event data and call the guide on the game manager. This one
    /// expects at least one parameter, the object name.
    /// </summary>
    public static void scrollTo(pellaNo.Manager.QuestEventData eventData) {
        StarFTUEGuide guide = StarGameManager.Instance.GetComponent<StarFTUEGuide>();
        guide.ScrollTo(eventData.eventParams[0]);
    }

    public static void stopScrolling(pellaNo.Manager.QuestEventData eventData) {
        StarFTUEGuide guide = StarGameManager.Instance.GetComponent<StarFTUEGuide>();
        guide.StopScrolling();
    }

    public static void pointTo(pellaNo.Manager.QuestEventData eventData) {
        StarFTUEGuide guide = StarGameManager.Instance.GetComponent<StarFTUEGuide>();

        // A missing direction or blocking flag becomes an empty string, and an empty blocking flag
        // means the request does not block.
        guide.HandlePointToEvt(eventData.eventParams[0],
                                (eventData.eventParams.Count > 1) ? eventData.eventParams[1] : string.Empty,
                                (eventData.eventParams.Count > 2) ? eventData.eventParams[2] : string.Empty);
    }

    public static void enableNextHud(pellaNo.Manager.QuestEventData eventData) {
        StarFTUEGuide guide = StarGameManager.Instance.GetComponent<StarFTUEGuide>();
        guide.ShowNextHud();
    }
}
