using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CreateBlocks : MonoBehaviour
{
    public GameObject cube;
    private float rnd;
    private UnityScript.Lang.Array block;

    public CreateBlocks()
    {
        block = new UnityScript.Lang.Array();
    }

    public virtual void Start()
    {
        // Without a template nothing is spawned; the template itself is deactivated after the
        // copies are made, so only the copies are seen.
        if (!cube) return;
        for (var i = 0; i < 6; i++)
        {
            // Ceil of a value in [-3.5, 3.5) minus 0.5 gives a lane centre from -3.5 to 3.5 in
            // steps of 1.
            rnd = Mathf.Ceil(UnityEngine.Random.Range(-3.5f, 3.5f)) - 0.5f;
            block[i] = Instantiate(cube,
                new Vector3(rnd, 0.5f, 0 + i*50),
                Quaternion.identity);
            // Block i hangs on bone 3i+2, so bones 2, 5, ..., 17 must exist.
            PositionObject((GameObject) block[i], i*3 + 2, new Vector3(0, -6, 2));
        }
        cube.SetActive(false);
    }

    public virtual void PositionObject(GameObject go, int boneNumber, Vector3 vector)
    {
        var vk = vector;
        go.transform.parent = GameObject.Find("Bone" + boneNumber).transform;
        go.transform.localPosition = vk;
    }

    public virtual void Main()
    {
    }
}
