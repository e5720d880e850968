/*
 * Sets up the selected level and updates the in-game arrow and target labels. Awake reads the
 * stored level, turns on a desert or snow theme object for levels 11 to 20 and folds those levels
 * back into 1 to 10. The per-level arrays then cover only ten entries. Each frame during play,
 * Update works out the arrows left for the current GameManager mode and updates the labels.
 * AssignTime copies the level's time limit into the timer outside practice mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    public static LevelManager myScript;

    public bool IsTest = false;

    public int SelectedLevel;

    public GameObject[] Levels_Arcade;

    public GameObject[] LevelPos_Arcade;

    public int[] LevelTargetsCount;

    [HideInInspector]
    public int[] CurrentTargetCount;

    public int[] LevelArrowCount;

    public int[] LevelTime;
    public int[] _iLevelScore;

    public int CurrentArrowCount;

    public int TargetDistance = 0;

    public Text Text_ArrowCount;
    public Text Text_TargetCount;
    public Text Text_Distance;

    public GameObject Panel_Timer;
    public GameObject Panel_ArrowCount;
    public GameObject Panel_Target;
    public GameObject Panel_Distace;

    public bool IsNeedTimer = false;

    public bool IsSecondTheme = false;

    public GameObject DesertTheme;
    public GameObject SnowTheme;

    void Awake()
    {
        myScript = this;

        // In test mode SelectedLevel keeps its inspector value and no theme object is turned on.
        if (IsTest)
        {
        }
        else
        {
            SelectedLevel = PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel);

            // Level 17 turns on SnowTheme, becomes 7 and indexes the arrays at 6. Levels 11 to 15
            // turn on DesertTheme instead. Values outside 11 to 20 are kept as they are.
            if (SelectedLevel > 10 && SelectedLevel <= 20)
            {
                if (SelectedLevel > 10 && SelectedLevel <= 15)
                {
                    DesertTheme.gameObject.SetActive(true);
                }
                if (SelectedLevel > 15)
                {
                    SnowTheme.gameObject.SetActive(true);
                }

                SelectedLevel -= 10;
            }

        }
    }

    // Use this for initialization
    void Start()
    {


    }

    public void AssignTime()
    {
        if (GameManager.myScript.GameMode != GameManager.GameModes.Practice)
        {
            // SelectedLevel counts from 1, hence the minus one. Practice mode leaves the timer
            // alone.
            TimerScript.myScript.TimerTimeInSec = LevelTime[myScript.SelectedLevel - 1];
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        if (GameManager.myScript.GameStateAt == GameManager.GameState.AtInGame)
        {
            if (GameManager.myScript.GameMode == GameManager.GameModes.Arcade)
            {
                // Recomputed every frame from the shot count. With 10 arrows allowed and 3 shot,
                // the label reads "Arrows : 7".
                CurrentArrowCount = LevelArrowCount[SelectedLevel - 1] - GameManager.myScript.Arrows_Shooted;
                Text_ArrowCount.text = "Arrows : " + CurrentArrowCount;

                Text_TargetCount.text = "Target : " + GameManager.myScript.Target_Shooted + " / " + LevelTargetsCount[SelectedLevel - 1];

            }
            else if (GameManager.myScript.GameMode == GameManager.GameModes.TimerAttack)
            {
                // Timer attack and practice fix the count at 1, so the arrow budget does not run
                // down in these modes.
                CurrentArrowCount = 1;
                Text_TargetCount.text = "Target : " + GameManager.myScript.Target_Shooted + " / " + LevelTargetsCount[SelectedLevel - 1];
            }
            else if (GameManager.myScript.GameMode == GameManager.GameModes.Practice)
            {
                CurrentArrowCount = 1;
            }
        }
    }
}
