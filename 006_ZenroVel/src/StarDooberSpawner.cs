/*
 * Scatters clickable reward objects inside a unit sphere around this spawner and turns each click
 * into a reward. SpawnDoobers rolls every DooberSpawnInfo entry. Each spawned object's Clicked
 * event goes to OnClicked, which reports the type, pays cash and destroys the object.
 */
using UnityEngine;
using System;

public class StarDooberSpawner : MonoBehaviour
{
    public event Action<string> DooberClicked;

    [Serializable]
    public class DooberSpawnInfo
    {
        public GameObject sprite;

        [Tooltip("Chance to spawn. From 0 to 1")]
        public float minChance;
        public float maxChance;
    }

    public DooberSpawnInfo[] doobers;

    [ContextMenu("Spawn Doobers")]
    public void SpawnDoobers()
    {
        for (int i = 0; i < doobers.Length; i++)
        {
            SpawnSingleDooberType(doobers[i]);
        }
    }

    private void SpawnSingleDooberType(DooberSpawnInfo reward)
    {
        float spawnChanceFloat = UnityEngine.Random.Range(reward.minChance, reward.maxChance);
        float spawnChance = UnityEngine.Random.Range(0f, 1f);

        // One roll is compared against a chance that drops by 1 per spawn, so the chance acts as a
        // count. Chance 2.3 spawns two with roll 0.5 and three with roll 0.2; chance 0.4 with roll
        // 0.5 spawns none.
        while (spawnChance < spawnChanceFloat)
        {
            spawnChanceFloat--;

            GameObject doober = Instantiate(reward.sprite, UnityEngine.Random.insideUnitSphere + transform.position, Quaternion.identity) as GameObject;
            DooberEntity dooberEntity = doober.GetComponent<DooberEntity>();
            dooberEntity.Clicked += OnClicked;
        }
    }

    void OnClicked(DooberEntity doober)
    {
        if (DooberClicked != null)
        {
            DooberClicked.Invoke(doober.type);
        }

        switch (doober.type)
        {
            case "cash":
                if (StarPlayerInfo.Instance != null)
                {
                    StarPlayerInfo.Instance.Reward("cash", 100);
                }
                break;
        }

        doober.Clicked -= OnClicked;

        Destroy(doober.gameObject);
    }

}
