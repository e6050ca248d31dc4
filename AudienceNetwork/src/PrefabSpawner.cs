/*
 * Instantiates a prefab, either the single prefab or one picked by index from prefabList, at
 * Awake, at Start, or only when Spawn is called. In replace mode the copy takes the spawner's
 * place, parent and local scale, and the spawner is destroyed. Otherwise position, rotation and
 * scale are each taken from the spawner (or spawnTransform), from the prefab itself, or from
 * defaults, with optional parenting. An editor gizmo draws the spawner as a unit cube.
 */
using UnityEngine;

public class PrefabSpawner : MonoBehaviour {
    public enum SpawnType
    {
        OnAwake,
        OnStart,
        Manually,
    }
    public enum TransformType
    {
        Spawner,
        Original,
        Reset,
    }
    public SpawnType spawn;
    public Transform prefab;
    public Transform[] prefabList;
    /// <summary>
    /// When true, the position, rotation, scale and parenting settings below are ignored.
    /// </summary>
    public bool replace;

    [Header("Spawn transformation")]
    public Transform spawnTransform;
    /// <summary>
    /// Parents the copy under spawnTransform, or under this spawner when spawnTransform is unset.
    /// </summary>
    public bool setSparent;
    public TransformType position, rotation, scale;

    // Use this for initialization
    void Awake () {
	    if (spawn == SpawnType.OnAwake)
        {
            Spawn();
        }
	}
	
	// Use this for initialization
	void Start () {
        if (spawn == SpawnType.OnStart)
        {
            Spawn();
        }
	}

    public Transform Spawn()
    {
        if (!prefab)
            return null;

        return SpawnTransform(prefab);
    }

    public Transform Spawn(int id)
    {
        // Any out-of-range id, or a missing or empty list, yields null rather than an exception.
        if ((prefabList == null) || (prefabList.Length == 0) || id < 0 || id >= prefabList.Length)
        {
            return null;
        }

        return SpawnTransform(prefabList[id]);
    }

    private Transform SpawnTransform(Transform trans)
    {
        Transform newTransform = null;
        if (replace)
        {
            newTransform = Instantiate(trans, transform.position, transform.rotation);
            newTransform.SetParent(transform.parent);
            newTransform.localScale = transform.localScale;
            // Destroy is deferred to the end of the frame, so the returned copy is still valid for
            // the caller.
            Destroy(gameObject);
        }
        else
        {
            Vector3 pos = Vector3.zero;
            Quaternion rot = Quaternion.identity;
            Vector3 sca = Vector3.one;
            // Spawner uses spawnTransform when set, else this object; Original copies the prefab's
            // own values; Reset uses zero, identity or one.
            switch (position)
            {
                case TransformType.Spawner:
                    if (spawnTransform)
                    {
                        pos = spawnTransform.position;
                    }
                    else
                    {
                        pos = transform.position;
                    }
                    break;
                case TransformType.Original:
                    pos = trans.position;
                    break;
                case TransformType.Reset:
                    pos = Vector3.zero;
                    break;
            }
            switch (rotation)
            {
                case TransformType.Spawner:
                    if (spawnTransform)
                    {
                        rot = spawnTransform.rotation;
                    }
                    else
                    {
                        rot = transform.rotation;
                    }
                    break;
                case TransformType.Original:
                    rot = trans.rotation;
                    break;
                case TransformType.Reset:
                    rot = Quaternion.identity;
                    break;
            }
            switch (scale)
            {
                case TransformType.Spawner:
                    if (spawnTransform)
                    {
                        // World (lossy) scale is read here but written as local scale below.
                        sca = spawnTransform.lossyScale;
                    }
                    else
                    {
                        sca = transform.lossyScale;
                    }
                    break;
                case TransformType.Original:
                    sca = trans.localScale;
                    break;
                case TransformType.Reset:
                    sca = Vector3.one;
                    break;
            }
            newTransform = Instantiate(trans, pos, rot);
            if (setSparent)
            {
                if (spawnTransform)
                {
                    newTransform.SetParent(spawnTransform);
                }
                else
                {
                    newTransform.SetParent(transform);
                }
            }
            // Scale is set after parenting, so with setSparent a spawner of world scale 2 gives
            // the copy local scale 2 under that parent, and world scale 4.
            newTransform.localScale = sca;
        }
        return newTransform;
    }

    void OnDrawGizmos()
    {
        // The matrix maps the unit cube onto the spawner's position, rotation and scale.
        Gizmos.matrix = Matrix4x4.TRS(transform.position, transform.rotation, transform.lossyScale);
        Gizmos.color = new Color(0.0f, 0.75f, 0.0f, .7f);
        Gizmos.DrawCube(Vector3.zero, Vector3.one);

    }
}
