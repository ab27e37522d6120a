/*
 * Animated song-sales popup. SetData stores the sales total and star count and resets the counter.
 * Each star then follows its own path of transforms with a staggered delay. The first star to
 * arrive starts the counter climbing to the total, and the arrival of the last-index star enables
 * the close button and registers it with the back-key stack. RunFinalParticles spawns one particle
 * per star that flies on a curved path to a target, counts the sales back down to zero, and raises
 * OnClose once the count ends.
 */
using System.Collections;
using DG.Tweening;
using System;
using System.Linq;
using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Random = UnityEngine.Random;

public class SongSalesPopupView : MonoBehaviour
{
    [Serializable]
    public class StarPaths
    {
        public Transform[] points;
    }
    
    [Serializable]
    public class testSongSalesData
    {
        public int numOfStars;
        public string nameOfSong;
        public int numberOfSales;
    }

    /// <summary>
    /// Parallel to stars: star i follows starPaths[i].points.
    /// </summary>
    public StarPaths[] starPaths;
    public RectTransform[] stars;
    public NumbersText salesCountTxt;
    public Text songNameTxt;
    public Text telrotecHelpTxt;
    public float pathDuration;
    public PathType pathType;
    /// <summary>
    /// Extra seconds added to pathDuration for each star, drawn at random from this range.
    /// </summary>
    public float pathDurationRandomnessMin;
    public float pathDurationRandomnessMax;
    /// <summary>
    /// Stagger between stars: star i starts after i times this value.
    /// </summary>
    public float pathSequenceDelay;
    public GameObject OnStarReachedFansParticle;
    public UnityEvent OnStarReachedEndOfPath;
    public UnityEvent OnFithStarReachedEndOfPath;
    public UnityEvent OnAllStarsReachedEndOfPath;
    public UnityEvent OnClose;

    public GameObject SongSalesFinalParticle;
    public Transform SongSalesFinalParticleSpawnPoint;
    public Transform finalParticeTarget;
    public Button CloseButton;

    /// <summary>
    /// How far the particle path's midpoint is pushed sideways along the unit perpendicular.
    /// </summary>
    public float crossMultiplier;

    private bool startedSalesCount = false;
    private bool startedClosing = false;
    private int salesCount;
    private int numberOfStars;
    /// <summary>
    /// Counts stars that have finished their path.
    /// </summary>
    private int currentStarCountCounter;

    /// <summary>
    /// Alternates successive particle paths between bending to one side and the other.
    /// </summary>
    private bool flip;
    
    public void SetData(int salesCount, int numberOfStars, string songName)
    {
        this.salesCount = salesCount;
        this.numberOfStars = numberOfStars;
        this.salesCountTxt.SetNumber(0, true);
        this.songNameTxt.text = songName;

        //Setting Telrotec Hint
        string telrotecHint;
        // Five stars uses its own hint key, and any other count, including 0, uses the 1-4 key.
        // The text changes only if the string manager has the key.
        if (numberOfStars == 5)
        {
            telrotecHint = "SongSaleHint_5_Stars";
            
        }
        else
        {
            telrotecHint = "SongSaleHint_1-4_Stars";
        }
        if (gtScriptableObject<gtStringManager>.Instance.ContainsKey(telrotecHint))
        {
            telrotecHelpTxt.text = gtScriptableObject<gtStringManager>.Instance.GetString(telrotecHint);
        }
    }

    /// <summary>
    /// Indexes stars and starPaths directly, so i must be inside both arrays even when StartPath
    /// would skip it.
    /// </summary>
    public void StartStarPath(int i)
    {
        StartPath(stars[i], starPaths[i].points,i);
    }

    private void StartPath(RectTransform objectToPath, Transform[] path, int i)
    {
        // Stars at or beyond numberOfStars are skipped, and so are missing transforms or paths.
        if (i < numberOfStars && objectToPath != null && path != null)
        {
            // Duration example: pathDuration 1 with randomness 0.2 to 0.5 gives each star 1.2 to
            // 1.5 seconds.
            var tween = objectToPath.DOPath(BuildPath(objectToPath, path), pathDuration +
                                               Random.Range(pathDurationRandomnessMin, pathDurationRandomnessMax),
                pathType, PathMode.Sidescroller2D)
                .OnComplete(() =>
                {
                    // On arrival the star hides, counts itself, starts the counter if it is first,
                    // raises the fifth-star event for index 4 or the normal arrival event
                    // otherwise, and spawns a fans particle.
                    objectToPath.gameObject.SetActive(false);
                    currentStarCountCounter++;
                    IncrementSales();
                    if (i == 4)
                    {
                        OnFithStarReachedEndOfPath.Invoke();
                    }
                    else
                    {
                        OnStarReachedEndOfPath.Invoke();
                    }
                    Instantiate(OnStarReachedFansParticle, objectToPath.transform.position, Quaternion.identity);
                    
                    // Keyed to the index of the last star, so this fires when that star arrives.
                    if(i == numberOfStars-1)
                    {
                        OnAllStarsReachedEndOfPath.Invoke();
                        CloseButton.interactable = true;
                        // Back presses then invoke the close button's click; RunFinalParticles
                        // removes this entry again.
                        BackKeyManager.Instance.AddToStack(CloseButton.transform.parent.gameObject, CloseButton.onClick.Invoke);
                        
                    }
                });
            // Star 0 starts at once, and star 2 starts after twice pathSequenceDelay.
            tween.SetDelay(i * pathSequenceDelay);
        }
    }

    /// <summary>
    /// Runs once. The counter time is numberOfStars × pathSequenceDelay + 0.1 s, so 3 stars with a
    /// 0.5 s delay give 1.6 s.
    /// </summary>
    private void IncrementSales()
    {
        if (!startedSalesCount)
        {
            salesCountTxt.Time = (numberOfStars * pathSequenceDelay) + 0.1f;
            salesCountTxt.SetNumber(salesCount);
            startedSalesCount = true;
        }
    }

    /// <summary>
    /// Hides the close button and starts the count-down, at most once per component.
    /// </summary>
    private void DecrementSales()
    {
        if (!startedClosing)
        {
            CloseButton.gameObject.SetActive(false);
            StartCoroutine(DecrementSalesRoutine());
            startedClosing = true;
        }
    }

    private IEnumerator DecrementSalesRoutine()
    {
        // Count-down time grows with stars: 3 stars give 1.6 s, and OnClose waits that plus 0.5 s,
        // 2.1 s in all.
        salesCountTxt.Time = (numberOfStars * 0.2f) + 1.0f;
        salesCountTxt.SetNumber(0);

        yield return new WaitForSeconds(salesCountTxt.Time + 0.5f);

        OnClose.Invoke();
    }

    private Vector3[] BuildPath(RectTransform objectToPath, Transform[] path)
    {
        // Uses only the world positions of the path transforms; objectToPath is not read.
        return path.Select(t => t.position).ToArray();
    }

    /// <summary>
    /// Disables the close button and plays every DOTweenAnimation on the first numberOfStars stars.
    /// </summary>
    public void RunAnimation()
    {
        CloseButton.interactable = false;
        for (int i = 0; i < numberOfStars; i++)
        {
            DOTweenAnimation[] starComponents = stars[i].GetComponents<DOTweenAnimation>();

            foreach (var c in starComponents)
            {
                c.DOPlay();
            }
        }
    }

    /// <summary>
    /// Starts the particle stream and the count-down together, raises SalesGained with the current
    /// song's total sales, and takes the close button off the back-key stack.
    /// </summary>
    public void RunFinalParticles()
    {
        StartCoroutine(RunFinalParticlesRoutine());

        DecrementSales();

        StarPlayerInfo.SongInfo song = StarPlayerInfo.Instance.GetCurrentSong();
        if (song != null)
        {
            gtGameManager.instance.EventHandler.Raise(new gtEvent(ESong_Loop.SalesGained, song.TotalSales));
        }

        BackKeyManager.Instance.RemoveFromStack(CloseButton.transform.parent.gameObject);
    }

    private IEnumerator RunFinalParticlesRoutine()
    {
        int i = 0;
        // One particle per star, 0.2 s apart, the same per-star step used in the count-down
        // timing.
        while (i < numberOfStars)
        {
            SpawnSongSalesParticles();
            yield return new WaitForSeconds(0.2f);
            i++;
        }
    }

    private void SpawnSongSalesParticles()
    {
        gtGameManager.instance.EventHandler.RaiseEvent(EEnableHud_Type.EnableSales);
        gtGameManager.instance.EventHandler.RaiseEvent(EDisplayHud_Type.ShowSongSales);
        // Spawned at the spawn point's x and y with z 0, then shifted up to 50 units left or
        // right.
        GameObject particle1 = (GameObject) Instantiate(SongSalesFinalParticle, new Vector3(SongSalesFinalParticleSpawnPoint.position.x, SongSalesFinalParticleSpawnPoint.position.y), Quaternion.identity);
        Vector3 sourcePosition = GenerateSourcePosition(particle1);
        particle1.transform.position = sourcePosition;
        // One-second Catmull-Rom flight through a bent midpoint to the target.
        particle1.transform.DOPath(BuildSongSalesParticlePath(particle1.transform.position), 1.0f, PathType.CatmullRom, PathMode.Sidescroller2D);
    }

    private Vector3 GenerateSourcePosition(GameObject instancedObj)
    {
        return new Vector3(instancedObj.transform.position.x + Random.Range(50f, -50f), instancedObj.transform.position.y,
            instancedObj.transform.position.z);
    }

    private Vector3[] BuildSongSalesParticlePath(Vector3 sourcePosition)
    {
        // Example: source (0,0,0), target (100,0,0), crossMultiplier 20. With flip false the cross
        // with back gives (0,1,0), so the midpoint moves from (50,0,0) to (50,20,0). The next
        // particle uses forward and bends to (50,-20,0).
        Vector3 dir = finalParticeTarget.transform.position - sourcePosition;
        Vector3 middlePoint = Vector3.Lerp(finalParticeTarget.transform.position, sourcePosition, 0.5f);
        Vector3 cross = flip ? Vector3.Cross(dir.normalized, Vector3.forward) : Vector3.Cross(dir.normalized, Vector3.back);
        flip = !flip;
        middlePoint = new Vector3(middlePoint.x + cross.x * crossMultiplier, middlePoint.y + cross.y * crossMultiplier, middlePoint.z);
        return new[] {middlePoint, finalParticeTarget.transform.position};
    }
}
