/*
 * Holds one level's apples and, when asked, hands them to physics. It detaches each non-null apple
 * from its parent and turns off its Rigidbody's kinematic flag, and Awake publishes the instance
 * through the static myScript.
 */
using UnityEngine;

public class LevelApples : MonoBehaviour
{
    public static LevelApples myScript;

    public GameObject[] Apples;

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
    }

    void Update()
    {
    }

    public void MakeFalseIsKinemetic()
    {
        Debug.Log("aaaaa");

        for (int i = 0; i < Apples.Length; i++)
        {
            if (Apples[i].gameObject != null)
            {
                Debug.Log("aaaaa");
                Apples[i].transform.parent = null;
                // Each apple needs a Rigidbody, or GetComponent returns null and this line throws.
                Apples[i].GetComponent<Rigidbody>().isKinematic = false;

                Debug.Log("aaaaacccc");
            }
        }
    }

	
}
