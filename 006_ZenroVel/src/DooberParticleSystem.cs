/*
 * Pays out rewards as the particles of a child particle system disappear. Awake instantiates the
 * prefab's system under this object and applies its material, size and sorting order. EmitDoobers
 * emits a burst and records the particle count. Each LateUpdate awards once per particle of count
 * difference, and OnDestroy pays for particles still alive. Each award is either the fixed
 * rewardAmount or, after the four-argument EmitDoobers, a chunk of at most currencyMax taken from
 * a running total.
 */
using UnityEngine;
using pellaNo;

public partial class DooberParticleSystem : MonoBehaviour
{
    [SerializeField]
    private RewardAmountsManager.RewardTypes rewardType;
    [SerializeField]
    private float rewardAmount;
    [SerializeField]
    private GameObject dooberParticlePrefab;
    [SerializeField]
    private Material dooberMaterial;
    [SerializeField]
    private int SortingOrder;

    [SerializeField]
    private int overrideSize = 0;

    // VARIABLES TO HANDLE PARTICLE COUNT CHANGE
    private int lastParticleCount;
    /// <summary>
    /// Running pool that AwardReward pays out in chunks of currencyMax while
    /// ignoreDefaultRewardAmount is set.
    /// </summary>
    private int currentTotalCurrency;
    private int currencyMax;
    private bool ignoreDefaultRewardAmount;
    // END

    public ParticleSystem pSystem { get; private set; }

    public Collider collider { get; set; }

    private void Awake()
    {
        Initialize();

        Renderer renderer = pSystem.GetComponent<Renderer>();
        renderer.sortingOrder = SortingOrder;
    }

    private void OnDestroy()
    {
        for (int i = 0; i < lastParticleCount; i++)
        {
            AwardReward();
        }
    }

    /// <summary>
    /// Compares particle count. If more particles die, award based on count diff.
    /// </summary>
    private void LateUpdate()
    {
        if (pSystem == null)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            OnMouseDown();
        }

        if (lastParticleCount != pSystem.particleCount)
        {
            // Pays one award per particle of change. For example, a count dropping from 10 to 7
            // pays three times.
            int numOfParticlesDisapeared = Mathf.Abs(pSystem.particleCount - lastParticleCount);
            for (int i = 0; i < numOfParticlesDisapeared; i++)
            {
                AwardReward();
            }
        }

        lastParticleCount = pSystem.particleCount;
    }

    /// <summary>
    /// Emits amount of DooberParticles. Used to delay the start of the system. Will also reset lastParticleCount.
    /// </summary>
    public void EmitDoobers(int amount, Vector3 position)
    {
        ignoreDefaultRewardAmount = false;
        this.transform.position = position;
        pSystem.Emit(amount);
        // Recording the count right after Emit keeps the new particles from being counted as a
        // change in LateUpdate.
        lastParticleCount = pSystem.particleCount;
    }

    public void EmitDoobers(int amount, Vector3 position, int totalCurrencyAmount, int currencyMaxAmount)
    {
        // Adds to the existing pool only while particles from an earlier pooled burst are still
        // alive; otherwise the pool starts fresh. For example, 50 left plus 100 new gives 150.
        currentTotalCurrency = (ignoreDefaultRewardAmount && pSystem.particleCount > 0 ? currentTotalCurrency : 0) + totalCurrencyAmount;
        ignoreDefaultRewardAmount = true;
        currencyMax = currencyMaxAmount;

        this.transform.position = position;
        pSystem.Emit(amount);
        lastParticleCount = pSystem.particleCount;
    }

    private void Initialize()
    {
        if (dooberParticlePrefab != null)
        {
            GameObject particleGO = Instantiate(dooberParticlePrefab);
            particleGO.transform.SetParent(this.transform, false);

            ParticleSystem ps = particleGO.GetComponent<ParticleSystem>();
            // A positive overrideSize replaces the prefab's start size.
            ps.startSize = overrideSize > 0 ? overrideSize : ps.startSize;

            if (ps == null)
            {
                Debug.LogError("dooberParticlePrefab does not contain a Particle System");
            }
            else
            {
                pSystem = ps;
            }

            Renderer r = ps.GetComponent<Renderer>();
            if (r != null)
            {
                if (dooberMaterial == null)
                {
                    Debug.LogError("dooberMaterial is null");
                }
                else
                {
                    r.material = dooberMaterial;
                }
            }
            else
            {
                Debug.LogError("No renderer found on dooberParticlePrefab");
            }
        }
        else
        {
            Debug.LogError("No prefab for DooberParticle");
        }
    }

    /// <summary>
    /// With a pool, each particle takes min(currencyMax, pool). For example, a pool of 25 with max
    /// 10 pays 10, 10 and 5, then 0 for any further particles. Without a pool, each particle pays
    /// rewardAmount.
    /// </summary>
    private void AwardReward()
    {
        float amount = rewardAmount;
        if (ignoreDefaultRewardAmount)
        {
            if (currencyMax <= currentTotalCurrency)
            {
                amount = currencyMax;
                currentTotalCurrency -= currencyMax;
            }
            else
            {
                amount = currentTotalCurrency;
                currentTotalCurrency = 0;
            }
        }

        if (StarPlayerInfo.Instance != null)
        {
            StarPlayerInfo.Instance.Reward(rewardType, amount);
        }
        else
        {
            Debug.LogError("StarPlayerInfo.Instance == null");
        }
    }
}
