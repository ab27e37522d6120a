/*
 * Moves reward pickups called doobers across a UI canvas with DOTween, and pays out their rewards
 * when they are popped. Awake wires this component to the queue's pop and bubble events and gives
 * the spawner its pathing and click callbacks. While a game manager exists, it also subscribes to
 * spawn, forced-pop and scene-change events. A spawn event converts a world position to a canvas
 * point and hands it to the spawner, which calls back into SetDooberOnPath. PathMove then flies
 * the doober along a randomized Catmull-Rom spline before the queue takes it back. A pop awards
 * the reward once, guarded by IsAwarded, spawns optional self-destroying effect objects and
 * destroys the doober.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using pellaNo;
using pellaNo.Manager;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DooberParticleManager : MonoBehaviour
{
    /// <summary>
    /// Tween settings for moving a doober to its queue slot. OnBubbleAnimation uses CustomCurve
    /// when UseAnimCurve is set, and Ease otherwise.
    /// </summary>
    [Serializable]
    public class BubbleMove
    {
        public Ease Ease;
        public float MoveDuration;
        public bool UseAnimCurve;
        public AnimationCurve CustomCurve;
        public float EaseModifier;

        /// <summary>
        /// Has the shape of a DOTween custom ease function, but only time is read; duration,
        /// overshoot and period are ignored and the curve is sampled at time directly.
        /// </summary>
        public float Custom(float time, float duration, float overshootOrAmplitude, float period)
        {
            return CustomCurve.Evaluate(time);
        }
    }

    /// <summary>
    /// Spline flight for a freshly spawned doober. The waypoints plus one generated control point
    /// form a Catmull-Rom path, and in the timed mode the object is scaled along the way by the two
    /// curves.
    /// </summary>
    [Serializable]
    public class PathMove
    {
        /// <summary>
        /// This list of transforms describes the points that the curve will pass through.
        /// Initial p will be determined dynamically on path start.
        /// 
        /// p:
        /// &       &&       &
        /// p       p        p
        /// 
        /// </summary>
        public List<RectTransform> path;
        public Ease PathEase;

        /// <summary>
        /// Passed to DOPath as units per second when IsSpeedBased is set (SetSpeedBased), and as a
        /// duration in seconds otherwise.
        /// </summary>
        public float speed;
        public bool IsSpeedBased;

        public float initialRandomDirJiggle;
        public Vector2 initialRandomRange;
        /// <summary>
        /// Half-width of the random vertical shift applied to the first waypoint in BuildPath, so
        /// that successive doobers take slightly different routes.
        /// </summary>
        public float midControlRandomY;

        public AnimationCurve xScaleCurve;
        public AnimationCurve yScaleCurve;

        /// <summary>
        /// Used as a divisor: the sideways offset of the control point equals half the
        /// start-to-first-waypoint distance divided by this value. For example, a distance of 200
        /// gives a half of 100, and a value of 4 gives 25 units. Smaller values bend the curve
        /// more.
        /// </summary>
        public float initialAmplitude;

        /// <summary>
        /// Only the speed-based branch of SetOnPath passes this to DOPath.
        /// </summary>
        public int resolution;

        /// <summary>
        /// Hold the midpoint and the bent control point from the most recent BuildPath. They are
        /// overwritten for every doober.
        /// </summary>
        public Vector3 halfP;
        public Vector3 finalHalfP;

        /// <summary>
        /// Returns world-space points for DOPath. It copies the waypoint positions, jitters the
        /// first one vertically, then prepends a control point bent sideways off the line from the
        /// doober to that waypoint. The path needs at least one waypoint, because fullPath[0] is
        /// read before anything is inserted.
        /// </summary>
        private Vector3[] BuildPath(RectTransform elementToAdd, Canvas canvas)
        {
            var fullPath = path.Select(p => p.transform.position).ToList();

            // The two-argument Vector3 constructor sets z to 0, so this point loses the waypoint's
            // z.
            fullPath[0] = new Vector3(fullPath[0].x, fullPath[0].y + UnityEngine.Random.Range(-midControlRandomY, midControlRandomY));

            fullPath.Insert(0, GenerateInitialControlPoint(elementToAdd.transform.position, fullPath[0], canvas));

            // If the control point lies to the right of the first waypoint, that waypoint is
            // removed so the path does not double back. For example, a control point at x 120 and
            // a waypoint at x 100 drops the waypoint.
            if (fullPath[0].x > fullPath[1].x)
            {
                fullPath.RemoveAt(1);
            }

            return fullPath.ToArray();
        }

        /// <summary>
        /// Offsets position perpendicular to the direction from a jittered canvas centre, by a
        /// random distance drawn from initialRandomRange (x to y).
        /// </summary>
        private Vector3 GenerateInitialControlPoint(Vector3 position, Canvas canvas)
        {
            Vector3 centerOfCanvas = canvas.gameObject.transform.position;
            Vector3 direction = (position - new Vector3(centerOfCanvas.x + UnityEngine.Random.Range(-initialRandomDirJiggle, initialRandomDirJiggle),
                                                       centerOfCanvas.y + UnityEngine.Random.Range(-initialRandomDirJiggle, initialRandomDirJiggle),
                                                       centerOfCanvas.z)).normalized;

            // Crossing an in-plane direction with forward turns it 90 degrees within the XY plane.
            direction = Vector3.Cross(direction, Vector3.forward);

            return position + direction * UnityEngine.Random.Range(initialRandomRange.x, initialRandomRange.y);
        }

        /// <summary>
        /// Takes the midpoint between the doober and the first waypoint and pushes it out along the
        /// in-plane perpendicular. Trace: doober (0,0,0), waypoint (200,0,0) gives midpoint
        /// (100,0,0) and distance 100. With initialAmplitude 4 the offset is 25, and
        /// Cross((200,0,0), back) is (0,200,0), normalized to (0,1,0), so the result is (100,25,0).
        /// </summary>
        private Vector3 GenerateInitialControlPoint(Vector3 position, Vector3 midPosition, Canvas canvas)
        {
            Vector3 halfPoint = Vector3.Lerp(position, midPosition, 0.5f);
            halfP = halfPoint;

            Vector3 direction = (midPosition - position);
            Vector3 straightLine = (midPosition - position);

            float amplitude = (Vector3.Distance(halfPoint, position) / initialAmplitude);

            // If position equals midPosition, direction is zero, the normalized normal is zero,
            // and the control point collapses onto the midpoint.
            Vector3 normal = Vector3.Cross(direction, Vector3.back).normalized;

            finalHalfP = halfPoint + normal * amplitude;

            return halfPoint + normal * amplitude;
        }



        /// <summary>
        /// Starts the flight and calls onComplete with the same object when the tween ends. The
        /// speed-based branch applies resolution but no scale curves. The timed branch is wrapped
        /// in a Sequence so that ScaleUpdate can read the sequence's progress on every update.
        /// </summary>
        public void SetOnPath(RectTransform instancedObject, Action<RectTransform> onComplete, Canvas canvas)
        {
            if (IsSpeedBased)
            {
                var pathSequence = instancedObject.DOPath(BuildPath(instancedObject, canvas), speed, PathType.CatmullRom, PathMode.Sidescroller2D, resolution)
                    .SetSpeedBased(true).SetEase(PathEase).OnComplete(() =>
                    {
                        onComplete(instancedObject);
                    });
            }
            else
            {
                Sequence pathSequence = DOTween.Sequence();
                pathSequence.Append(instancedObject.DOPath(BuildPath(instancedObject, canvas), speed, PathType.CatmullRom, PathMode.Sidescroller2D)
                    .SetEase(PathEase).OnUpdate(() =>
                    {
                        // The lambda captures pathSequence, which is already assigned by the time
                        // the first update fires.
                        ScaleUpdate(pathSequence, instancedObject);

                    })
                .OnComplete(() =>
                {
                    onComplete(instancedObject);
                }));
            }
        }

        /// <summary>
        /// ElapsedDirectionalPercentage runs from 0 to 1 over the sequence, so both curves are
        /// authored on a 0..1 time axis. The X curve value is reused for Z.
        /// </summary>
        private void ScaleUpdate(Sequence pathSequence, RectTransform instancedObject)
        {
            float localScaleX = xScaleCurve.Evaluate(pathSequence.ElapsedDirectionalPercentage());
            float localScaleY = yScaleCurve.Evaluate(pathSequence.ElapsedDirectionalPercentage());

            instancedObject.transform.localScale = new Vector3(localScaleX, localScaleY, localScaleX);
        }
    }

    /// <summary>
    /// Flies a pop trail from its spawn point through the listed waypoints to a HUD position.
    /// Unlike PathMove, it adds no randomization, scaling or completion callback.
    /// </summary>
    [Serializable]
    public class ToCurrencyPathMove
    {
        /// <summary>
        /// This list of transforms describes the points that the curve will pass through.
        /// </summary>
        public List<RectTransform> path;
        public Ease PathEase;

        public float durationSpeed;
        public bool IsSpeedBased;

        /// <summary>
        /// The point order is the object's current position, then the waypoints, then endPoint. An
        /// empty waypoint list gives a direct two-point path.
        /// </summary>
        private Vector3[] BuildPath(Transform elementToAdd, Vector3 endPoint, Canvas canvas)
        {
            var fullPath = path.Select(p => p.transform.position).ToList();

            fullPath.Insert(0, elementToAdd.transform.position);

            fullPath.Add(endPoint);

            return fullPath.ToArray();
        }

        /// <summary>
        /// durationSpeed means units per second when IsSpeedBased is set, and seconds otherwise.
        /// </summary>
        public void SetOnPath(Transform instancedObject, Vector3 endPosition, Canvas canvas)
        {
            if (IsSpeedBased)
            {
                var pathSequence = instancedObject.DOPath(BuildPath(instancedObject, endPosition, canvas), durationSpeed, PathType.CatmullRom, PathMode.Sidescroller2D)
                    .SetSpeedBased(true).SetEase(PathEase);
            }
            else
            {
                Sequence pathSequence = DOTween.Sequence();
                pathSequence.Append(instancedObject.DOPath(BuildPath(instancedObject, endPosition, canvas), durationSpeed, PathType.CatmullRom, PathMode.Sidescroller2D)
                .SetEase(PathEase));
            }
        }
    }

    public Canvas canvas;
    public DooberSpawner dooberSpawner;
    public DooberQueue DooberQueue;

    public BubbleMove bubbleMove;
    public PathMove pathMove;
    public ToCurrencyPathMove toCurrencyMove;


    /// <summary>
    /// Lifetimes in seconds handed to SelfDestroy for the pop effect, the amount text and the HUD
    /// trail, respectively.
    /// </summary>
    public int onDeathAlive;
    public int onDeathTxtAlive;
    public int onDeathTrailAlive;
    public RectTransform testSprite;

    /// <summary>
    /// Looked up in Awake and again on each pop while it is still null. Trails toward the HUD are
    /// skipped as long as it stays null.
    /// </summary>
    private HudManagerUiController hudManController;

    public Camera dooberCamera;

    /// <summary>
    /// Queue and spawner wiring always happens. Game events and the HUD lookup happen only if
    /// gtGameManager.instance already exists at Awake.
    /// </summary>
    private void Awake()
    {
        DooberQueue.PopAnimation += OnPopAnimation;
        DooberQueue.BubbleAnimation += OnBubbleAnimation;

        dooberSpawner.SetPathAction = SetDooberOnPath;
        dooberSpawner.OnPointerClickedAction = OnDooberClicked;

        if (gtGameManager.instance != null)
        {
            gtGameManager.instance.EventHandler.AddCallback(EDooberSpawn.SpawnDoober, OnSpawnDoober);

            gtGameManager.instance.EventHandler.AddCallback(EDoobersPop.Pop, OnForcePop);



            UISceneManager sceneManager;
            sceneManager = gtGameManager.instance.gameObject.GetComponent<UISceneManager>();
            if (sceneManager != null && sceneManager.Hud != null)
            {
                hudManController = sceneManager.Hud.GetComponent<HudManagerUiController>();
            }


            gtGameManager.instance.EventHandler.AddCallback(ESceneTransition_Type.PreSceneChange, OnPreSceneChange);
        }
    }

    private void OnDestroy()
    {
        if (gtGameManager.instance != null)
        {
            gtGameManager.instance.EventHandler.RemoveCallbacks(EDooberSpawn.SpawnDoober, OnSpawnDoober);
            gtGameManager.instance.EventHandler.RemoveCallbacks(ESceneTransition_Type.PreSceneChange, OnPreSceneChange);
            gtGameManager.instance.EventHandler.RemoveCallbacks(EDoobersPop.Pop, OnForcePop);
        }
    }

    /// <summary>
    /// Pays out leftover doobers before the scene changes, so rewards still on screen are credited.
    /// </summary>
    private void OnPreSceneChange(gtEvent eData)
    {
        ClearAllDoobers();
    }

    /// <summary>
    /// Static, so no manager instance is needed. It credits every active DooberElement not yet
    /// awarded, setting IsAwarded first so a later pop cannot pay it again. The doobers themselves
    /// are left in place.
    /// </summary>
    public static void ClearAllDoobers()
    {
        // Award any stray doobers that were left behind from a screen transition. Refund the player properly
        var query = GameObject.FindObjectsOfType<DooberElement>();
        foreach (var doober in query)
        {
            if (!doober.IsAwarded)
            {
                doober.IsAwarded = true;
                AwardReward(doober.RewardType, doober.ValueAmount, doober.SourceData);
            }
        }
    }

    /// <summary>
    /// Pops doobers of the requested currency until popData.amount is used up, matching on the
    /// enum's name string. The check comes before each pop, so the last doober can overshoot:
    /// amount 10 with doobers worth 4 pops three (10, 6, 2, -2). The amount is decremented on the
    /// event's own data object.
    /// </summary>
    public void OnForcePop(gtEvent pEvent)
    {
        DooberPopData popData = (DooberPopData)pEvent.UserData;

        var doobArr = GameObject.FindObjectsOfType<DooberElement>();
        var doobList = doobArr.Where(d => d.RewardType.ToString() == popData.currencyType);

        foreach (var doober in doobList)
        {
            if (popData.amount <= 0)
                break;

            // Goes through the queue like a real click, so the award happens when the queue raises
            // its pop animation, not here.
            OnDooberClicked(doober.transform as RectTransform);
            popData.amount -= doober.ValueAmount;
        }


    }

    /// <summary>
    /// Shared by clicks, forced pops and the spline test. This class does its award and effect work
    /// only in OnPopAnimation, which is subscribed to the queue's PopAnimation event.
    /// </summary>
    public void OnDooberClicked(RectTransform transform)
    {
        DooberQueue.Pop(transform.GetComponent<DooberElement>());
    }

    /// <summary>
    /// Awards the doober once, spawns up to three self-destroying objects at its position under its
    /// parent, then destroys the doober. The effects are a burst, a trail flying to the HUD
    /// counter, and a text showing the amount.
    /// </summary>
    private void OnPopAnimation(DooberElement rectTransform)
    {
        // The HUD may not have existed during Awake, so the lookup is retried here.
        if (hudManController == null && gtGameManager.instance != null)
        {
            UISceneManager sceneManager;
            sceneManager = gtGameManager.instance.gameObject.GetComponent<UISceneManager>();
            if (sceneManager != null && sceneManager.Hud != null)
            {
                hudManController = sceneManager.Hud.GetComponent<HudManagerUiController>();
            }
        }

        DooberElement doober = rectTransform.GetComponent<DooberElement>();
        if (doober != null)
        {
            // Together with ClearAllDoobers, this flag ensures each doober pays exactly once.
            if (!doober.IsAwarded)
            {
                doober.IsAwarded = true;
                AwardReward(doober.RewardType, doober.ValueAmount, doober.SourceData);
            }

            if (doober.OnDeathEffect != null)
            {
                var onDeathEffectGO = Instantiate(doober.OnDeathEffect, doober.transform.position, Quaternion.identity) as GameObject;
                // SetParent keeps the world scale by default, so localScale is reset to one
                // afterwards.
                onDeathEffectGO.transform.SetParent(doober.transform.parent);
                onDeathEffectGO.transform.localScale = Vector3.one;

                SelfDestroy sd = onDeathEffectGO.AddComponent<SelfDestroy>();
                sd.AliveTime = onDeathAlive;
            }

            // Use reward's currency pos as endpoint!
            if (doober.OnDeathTrail != null
                && hudManController != null)
            {
                var onDeathEffectGO = Instantiate(doober.OnDeathTrail, doober.transform.position, Quaternion.identity) as GameObject;
                onDeathEffectGO.transform.SetParent(doober.transform.parent);
                onDeathEffectGO.transform.localScale = Vector3.one;
                // The trail flies to the HUD counter that matches the doober's reward type.
                toCurrencyMove.SetOnPath(onDeathEffectGO.transform, GetCurrencyPosition(doober.RewardType), canvas);

                SelfDestroy sd = onDeathEffectGO.AddComponent<SelfDestroy>();
                sd.AliveTime = onDeathTrailAlive;
            }

            if (doober.OnDeathText != null)
            {
                var onDeathEffectGO = Instantiate(doober.OnDeathText, doober.transform.position, Quaternion.identity) as GameObject;
                onDeathEffectGO.transform.SetParent(doober.transform.parent);
                onDeathEffectGO.transform.localScale = Vector3.one;

                // Find text element and set amount
                var textChildren = onDeathEffectGO.GetComponentsInChildren<Text>();

                foreach (var textChild in textChildren)
                {
                    if (textChild != null)
                    {
                        // A doober worth 15 shows "+15" in every Text under the effect.
                        textChild.text = "+" + doober.ValueAmount;
                    }
                }

                // Only the first child's Text is tinted with the doober's colour.
                if (onDeathEffectGO.transform.GetChild(0) != null)
                {
                    Text text = onDeathEffectGO.transform.GetChild(0).GetComponent<Text>();
                    if(text != null)
                    {
                        text.color = doober.textColor;
                    }
                }

                SelfDestroy sd = onDeathEffectGO.AddComponent<SelfDestroy>();
                sd.AliveTime = onDeathTxtAlive;
            }
        }

        // The doober object is destroyed even when it has no DooberElement.
        Destroy(rectTransform.gameObject);
    }

    /// <summary>
    /// Maps the reward type to its HUD element's screen position, then converts it to world space
    /// through dooberCamera. crewRelationship and unlisted types keep Vector3.zero, the screen
    /// origin. Callers must ensure hudManController is set.
    /// </summary>
    private Vector3 GetCurrencyPosition(RewardAmountsManager.RewardTypes rewardType)
    {
        Vector3 position = Vector3.zero;
        switch (rewardType)
        {
            case RewardAmountsManager.RewardTypes.cash:
                position = hudManController.GetScreenPosition(HudElements.Cash);
                break;
            case RewardAmountsManager.RewardTypes.xp:
                position = hudManController.GetScreenPosition(HudElements.Cred);
                break;
            case RewardAmountsManager.RewardTypes.crowns:
                position = hudManController.GetScreenPosition(HudElements.Crowns);
                break;
            case RewardAmountsManager.RewardTypes.fame:
                position = hudManController.GetScreenPosition(HudElements.Fans);
                break;
            case RewardAmountsManager.RewardTypes.energy:
                position = hudManController.GetScreenPosition(HudElements.Energy);
                break;
            case RewardAmountsManager.RewardTypes.crewRelationship:
                break;
            case RewardAmountsManager.RewardTypes.project:
                position = hudManController.GetScreenPosition(HudElements.Objectives);
                break;
            case RewardAmountsManager.RewardTypes.WkEvent:
                position = hudManController.GetScreenPosition(HudElements.EventButtons);
                break;
            default:
                break;
        }

        return dooberCamera.ScreenToWorldPoint(position);
    }

    /// <summary>
    /// Marks the doober as bubbling and tweens it to the position given by the queue. On
    /// completion, it reports back via ElementFinishedBubble.
    /// </summary>
    private void OnBubbleAnimation(Vector3 vector3, DooberElement dooberElement)
    {
        if (dooberElement == null)
            return;

        dooberElement.IsBubbling = true;
        if (bubbleMove.UseAnimCurve)
        {
            dooberElement.transform.DOMove(vector3, bubbleMove.MoveDuration, false).SetEase(bubbleMove.CustomCurve).OnComplete(() =>
            {
                OnBubbleMoveComplete(dooberElement);
            });
        }
        else
        {
            dooberElement.transform.DOMove(vector3, bubbleMove.MoveDuration, false).SetEase(bubbleMove.Ease).OnComplete(() =>
            {
                OnBubbleMoveComplete(dooberElement);
            });
        }
    }

    private void OnBubbleMoveComplete(DooberElement doober)
    {
        DooberQueue.ElementFinishedBubble(doober);
    }

	/// <summary>
	/// Spawns testSprite under the canvas at spawnPos, with a 10-second alive time and a click
	/// trigger, then sends it down the same spline as spawned doobers. The prefab needs a
	/// DooberElement and an EventTrigger.
	/// </summary>
	public void TestSplinePath(Vector3 spawnPos)
    {
        var instancedObject = Instantiate(testSprite);
        instancedObject.transform.SetParent(canvas.transform);
        instancedObject.localScale = Vector3.one;
        instancedObject.transform.position = spawnPos;

        instancedObject.GetComponent<DooberElement>().AliveTime = 10;
        instancedObject.GetComponent<DooberElement>().Initialized = true;

        var click = new EventTrigger.Entry();
        click.eventID = EventTriggerType.PointerClick;
        click.callback.AddListener((eventData) => { OnDooberClicked(instancedObject); });
        instancedObject.GetComponent<EventTrigger>().triggers.Add(click);

        SetDooberOnPath(instancedObject);
    }

    /// <summary>
    /// Called by the spawner through SetPathAction. It flags the doober as pathing, starts the
    /// spline, and registers the doober with the queue as a pending pop while it flies.
    /// </summary>
    private void SetDooberOnPath(RectTransform instancedObject)
    {
        DooberElement doober = instancedObject.GetComponent<DooberElement>();
        doober.IsSplinePathing = true;
        pathMove.SetOnPath(instancedObject, OnTestSplinePathFinished, canvas);
        DooberQueue.PendingPop(doober);
    }

    /// <summary>
    /// Runs when a spline flight ends, whether test or real. It clears the pathing flag and lets
    /// the queue take the doober in.
    /// </summary>
    public void OnTestSplinePathFinished(RectTransform instancedObject)
    {
        instancedObject.GetComponent<DooberElement>().IsSplinePathing = false;
        DooberQueue.PushIntoQueue();
    }

    /// <summary>
    /// Events without UserData are ignored; otherwise UserData must be a DooberSpawnEventData.
    /// </summary>
    private void OnSpawnDoober(gtEvent pEvent)
    {
        if(pEvent != null && pEvent.UserData != null)
        {
            DooberSpawnEventData data = (DooberSpawnEventData)pEvent.UserData;
            SetRewardType(data.RewardType, data.Amount, data.Position, data.SourceData);
        }
    }

    /// <summary>
    /// Converts a position seen by the main camera into the canvas's world space. It goes world to
    /// screen through Camera.main, then screen to the canvas rectangle's plane through the canvas
    /// camera. Without a main camera, the position reaches the spawner unchanged.
    /// </summary>
    public void SetRewardType(RewardAmountsManager.RewardTypes rewardType, int amount, Vector3 position, StarAnalyticsEvents.SourceData sourceData)
    {
        if (Camera.main != null)
        {
            Vector2 screenPoint = RectTransformUtility.WorldToScreenPoint(Camera.main, position);
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(canvas.transform as RectTransform, screenPoint, canvas.worldCamera, out position))
            {
            }
        }

        dooberSpawner.SpawnDoobers(rewardType, amount, position, sourceData);
    }


    private void OnDrawGizmos()
    {
    }

    /// <summary>
    /// Editor context-menu entry that spawns 15 crowns at this object's position with testing
    /// source data.
    /// </summary>
    [ContextMenu("Test")]
    public void TestRewardType()
    {
        RewardAmountsManager.RewardTypes type = RewardAmountsManager.RewardTypes.crowns;
        int amount = 15;
        StarAnalyticsEvents.SourceData sd = new StarAnalyticsEvents.SourceData(RewardAmountsManager.RewardTypes.crowns.ToString(), "TESTING_MENU", "TESTING");
        SetRewardType(type, amount, transform.position, sd);
    }


    /// <summary>
    /// Credits the player, raises Collected with the reward type's name, and reports an analytics
    /// source event when sourceData is present. If StarPlayerInfo.Instance is null, it only logs an
    /// error: nothing is credited and no event is raised.
    /// </summary>
    private static void AwardReward(RewardAmountsManager.RewardTypes rewardType, int rewardAmount, StarAnalyticsEvents.SourceData sourceData)
    {
        if (StarPlayerInfo.Instance != null)
        {
            StarPlayerInfo.Instance.Reward(rewardType, rewardAmount);

            gtGameManager.instance.EventHandler.Raise(new gtEvent(EDoobersPop.Collected, rewardType.ToString()));

            if (sourceData != null)
            {
                StarAnalyticsEvents.SourceEvent(sourceData.currencyType, sourceData.sourceType, sourceData.source, rewardAmount);
            }
        }
        else
        {
            Debug.LogError("StarPlayerInfo.Instance == null");
        }
    }

    /// <summary>
    /// Payload carried in gtEvent.UserData for SpawnDoober events; OnSpawnDoober casts UserData
    /// back to this type.
    /// </summary>
    public class DooberSpawnEventData
    {
        public RewardAmountsManager.RewardTypes RewardType;
        public int Amount;
        public Vector3 Position;
        public StarAnalyticsEvents.SourceData SourceData;

        public DooberSpawnEventData(RewardAmountsManager.RewardTypes rewardType, int amount, Vector3 position, StarAnalyticsEvents.SourceData sourceData)
        {
            RewardType = rewardType;
            Amount = amount;
            Position = position;
            SourceData = sourceData;
        }
    }
}
