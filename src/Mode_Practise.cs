/*
 * Sets up and advances practice rounds. StartPracticeMode turns on the practice level, puts the
 * bow under the pivot, spawns a flattened apple, marks the game as started and shows the distance.
 * It then gives the pivot a random yaw and pushes the target away. NextDistance ends the round,
 * adds 5 to the distance and asks GameManager to show the practice popup one second later.
 */
using UnityEngine;

public class Mode_Practise : MonoBehaviour
{
    public static Mode_Practise myScript;

    public GameObject Level_Practce;

    public int DistIncRate;

    public GameObject PlayerBow;

    public GameObject TargetObj;

    public GameObject Player_Pivot;

    public GameObject ApplePrefab;

    public GameObject AppleMainParent;

    public float TurnAngle;

    public float AddDistance;

    void Awake()
    {
        myScript = this;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartPracticeMode()
    {
        if (!Level_Practce.activeInHierarchy)
        {
            Level_Practce.gameObject.SetActive(true);
        }



        // The bow is placed under the pivot so the random yaw below turns the bow too.
        PlayerBow.transform.parent = Player_Pivot.transform;

        // The apple is spawned at the world origin, then moved to its parent's local origin and
        // squashed to 0.2 height.
        GameObject _Apple = (GameObject)Instantiate(ApplePrefab, Vector3.zero, Quaternion.identity);
        
        _Apple.transform.parent = AppleMainParent.transform;
        _Apple.transform.localPosition = Vector3.zero;
        _Apple.transform.localScale = new Vector3(1,0.2f,1);
        GameManager.myScript.Is_GameStarted = true;

        LevelManager.myScript.Text_Distance.text = "Distance : " + LevelManager.myScript.TargetDistance;
        // Random.Range with int arguments excludes the upper bound, so the yaw is a whole number
        // from -30 to 29.
        Player_Pivot.transform.localEulerAngles = new Vector3(0,Random.Range(-30,30),0);
        // Each call moves the target AddDistance further along negative local X, so repeated calls
        // add up.
        TargetObj.transform.localPosition = new Vector3(TargetObj.transform.localPosition.x - AddDistance, TargetObj.transform.localPosition.y, TargetObj.transform.localPosition.z);
        print("Game At Practice Mode");

    }

    public void NextDistance()
    {
        GameManager.myScript.Is_GameStarted = false;
        // Only the shown distance grows by 5 here. The target moves again on the next
        // StartPracticeMode.
        LevelManager.myScript.TargetDistance += 5;

        GameManager.myScript.Invoke("Show_PracticePopUp",1);
    }
}
