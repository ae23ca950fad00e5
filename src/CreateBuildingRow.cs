/*
 * At Start, places 20 clones of obj in a line along Z, 80.1 units apart (from 0 to 19 × 80.1 =
 * 1521.9), and stores each in building at its index.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class CreateBuildingRow : MonoBehaviour
{
    public GameObject obj;

    public Array building;

    public CreateBuildingRow()
    {
        this.building = new Array();
    }

    public virtual void Main()
    {
    }

    public virtual void Start()
    {
        for (int i = 0; (i < 20); i++)
        {
            this.building[i] = UnityEngine.Object.Instantiate<GameObject>(this.obj, new Vector3(0, 0, i * 80.1f), Quaternion.identity);
        }
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }
}
