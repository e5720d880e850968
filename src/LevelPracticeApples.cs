/*
 * Releases each practice apple to physics. For each non-null entry it takes the first child, turns
 * off that child's Rigidbody kinematic flag and detaches the child from its parent, which stays
 * where it was.
 */
using UnityEngine;

public class LevelPracticeApples : MonoBehaviour
{
    public static LevelPracticeApples myScript;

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
		for (int i = 0; i < Apples.Length; i++) 
		{
			if(Apples[i].gameObject != null)
			{
                print("Here");
                Apples[i].transform.GetChild(0).GetComponent<Rigidbody>().isKinematic=false;
                Apples[i].transform.GetChild(0).GetComponent<Rigidbody>().transform.parent = null;

			}
		}
	}
}
