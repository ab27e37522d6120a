/*
 * Puts a display character into this UI panel, picked either from an enum or from the name of a
 * scene prefab. Both Spawn overloads only choose one of six serialized prefab slots and pass it to
 * SpawnPrefab. SpawnPrefab may swap it for an updated prefab from the game manager's
 * StarNPCPrefabManager, instantiates it under this transform and attaches a rect-based scaler. It
 * then applies the inspector overrides for scale, back spine, sorting layer and atlas path to the
 * new character.
 */
using UnityEngine;

public class StarDisplayCharacterSpawner : MonoBehaviour {
    public enum SpawnableCharacters {
        Girl,
        Guy,
        Telrotec,
        Daris,
        Cindi,
        Woman,
    }

    [SerializeField] private UnityEngine.GameObject girl;
    [SerializeField] private UnityEngine.GameObject guy;
    [SerializeField] private UnityEngine.GameObject telrotec;
    [SerializeField] private UnityEngine.GameObject darius;
    [SerializeField] private UnityEngine.GameObject cindi;
    [SerializeField] private UnityEngine.GameObject woman;
    [SerializeField] private float characterScale;
    [SerializeField] private bool disableScaler;
    [SerializeField] private bool overrideScale;
    [SerializeField] private bool disableBackSpine;
    [SerializeField] private string overrideSortingLayer;

    public TelrotecDisplayCharacterController Spawn(SpawnableCharacters charToSpawn, string atlasPath = "") {
        switch (charToSpawn) {
        case SpawnableCharacters.Girl:
            return SpawnPrefab(girl, "girl", atlasPath);
        case SpawnableCharacters.Guy:
            return SpawnPrefab(guy,  "guy", atlasPath);
        case SpawnableCharacters.Telrotec:
            return SpawnPrefab(telrotec, "telrotec", atlasPath);
        case SpawnableCharacters.Daris:
            return SpawnPrefab(darius, "darius", atlasPath);
        case SpawnableCharacters.Cindi:
            return SpawnPrefab(cindi, "cindi", atlasPath);
        case SpawnableCharacters.Woman:
            return SpawnPrefab(woman, "woman", atlasPath);
        default:
            return null;
        }
    }

    /// <summary>
    /// The passed object only selects a slot by its exact name and is never instantiated itself. A
    /// name that matches none of the six cases returns null, and that includes a clone carrying
    /// Unity's "(Clone)" suffix.
    /// </summary>
    public TelrotecDisplayCharacterController Spawn(GameObject charPrefab, string atlasPath = "") {
        switch (charPrefab.name) {
        case "NPC Character":
            return SpawnPrefab(girl, "girl", atlasPath);
        case "NPC Guy Character":
            return SpawnPrefab(guy, "guy", atlasPath);
        case "Telrotec":
            return SpawnPrefab(telrotec, "telrotec", atlasPath);
        case "NPC Big Guy Character":
            return SpawnPrefab(darius, "darius", atlasPath);
        case "CindiPope":
            return SpawnPrefab(cindi, "cindi", atlasPath);
        case "NPC Big Girl Character":
            return SpawnPrefab(woman, "woman", atlasPath);
        default:
            return null;
        }
    }

    /// <summary>
    /// Returns null when the slot is unassigned or the instance lacks a
    /// TelrotecDisplayCharacterController; in the latter case the spawned object is left in the panel.
    /// </summary>
    private TelrotecDisplayCharacterController SpawnPrefab(GameObject character, string charType, string atlasPath = "") {
        if (character == null) {
            return null;
        }

        // The lookup is keyed on the slot prefab's name, and a null result keeps the serialized
        // prefab.
        GameObject updatedCharacterPrefab = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>()
                                                                    .GetUpdatedPrefab(character.name);

        if (updatedCharacterPrefab != null) {
            character = updatedCharacterPrefab;
        }
        
        GameObject characterObject = Instantiate(character);

        if (characterObject == null) {
            return null;
        }

        // Passing false keeps the prefab's local position, rotation and scale relative to the
        // panel instead of preserving its world placement.
        characterObject.transform.SetParent(transform, false);
        
        var scaleComponent = characterObject.AddComponent<ScaledBasedOnRectSize>();
        // The cast requires this object to have a RectTransform; on a plain Transform it throws.
        scaleComponent.rect = (RectTransform)transform;

        if (disableScaler) {
            scaleComponent.enabled = false;
        }

        // overrideScale writes characterScale on all three axes, whether or not disableScaler has
        // turned the added scaler off.
        if (overrideScale) {
            characterObject.gameObject.transform.localScale = new Vector3(characterScale, characterScale, characterScale);
        }
        
        var npcScript = characterObject.GetComponent<TelrotecDisplayCharacterController>();
        if (npcScript == null) {
            return null;
        }

        if (disableBackSpine) {
            npcScript.ActivateBackSpine(false);
        }
        // An empty overrideSortingLayer leaves the front spine renderer's layer as the prefab set
        // it. The same empty-means-skip rule applies to atlasPath below, and a missing
        // StarSpineComponent skips the atlas without error.
        if (overrideSortingLayer != string.Empty) {
            npcScript.GetFrontSpine().SkelAnim.GetComponent<Renderer>().sortingLayerName = overrideSortingLayer;
        }

        if (atlasPath != string.Empty) {
            var spineComponent = npcScript.GetFrontSpine().GetComponent<StarSpineComponent>();
            if (spineComponent != null) {
                spineComponent.atlasPath = atlasPath;
            }
        }

        return npcScript;
    }

}
