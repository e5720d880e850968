/*
 * Drives one level card on the level-select screen. Start writes the level number and the arrow
 * and target counts into the labels, reads the stars saved for this level and shows that many star
 * objects. It then greys out the card and disables its play button if the saved unlocked-level
 * count is below LevelNo. NextTo_Upgrade does the same unlock check, records the chosen level and
 * theme in PlayerPrefs and opens the upgrade tween.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelDetailsManager : MonoBehaviour {

    public static LevelDetailsManager myScript;

    public int LevelNo;

    public Text Text_LevelNo;

    public Text Text_ArrowC;

    public Text Text_TargetC;

    public Text Text_BtnPlay;

    public GameObject[] Stars;

    public int StarCount;

    public GameObject LevelPanel;

    public GameObject BtnPlay;

    public Sprite LevelPanelGrey;

    public Sprite BtnPlayGrey;

    public int _iArrowCount;

    public int _iTargetCount;

    // Use this for initialization
    void Awake()
    {
        myScript = this;

        // On first run this seeds the unlocked count to 1. Level 1 then passes the lock check that
        // Start makes later.
        if (!PlayerPrefs.HasKey(MyGamePrefs.Unlckd_Levels))
        {
            PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, 1);
        }
    }
	void Start () 
    {
        Text_LevelNo.text = "Level " + LevelNo;
        Text_ArrowC.text = "Arrows: " + _iArrowCount;
        Text_TargetC.text = "Targets: " + _iTargetCount;
        // LevelStars is indexed from zero, so level 1 reads entry 0, and LevelNo must be at least
        // 1.
        StarCount = PlayerPrefs.GetInt(MyGamePrefs.LevelStars[LevelNo-1]);
        SetStars();
        CheckLevel_Lock();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void CheckLevel_Lock()
    {
        // A level opens when the stored count is at least its number. With a stored count of 3,
        // levels 1 to 3 stay playable and level 4 turns grey and shows "Locked".
        if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) >= LevelNo)
        {
            BtnPlay.GetComponent<Button>().enabled = true;
        }
        else
        {
            LevelPanel.GetComponent<Image>().sprite = LevelPanelGrey;
            BtnPlay.GetComponent<Image>().sprite = BtnPlayGrey;
            Text_BtnPlay.text = "Locked";
            BtnPlay.GetComponent<Button>().enabled = false;
        }
    }

    public void SetStars()
    {
        for (int i = 0; i < Stars.Length; i++)
        {
            // Shows the first StarCount stars. With StarCount 2 and three stars, indices 0 and 1
            // show and index 2 hides.
            if (i < StarCount)
            {
                Stars[i].gameObject.SetActive(true);
            }
            else
            {
                Stars[i].gameObject.SetActive(false);
            }
        }
    }

    public void NextTo_Upgrade()
    {
        if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) >= LevelNo)
        {
            PlayerPrefs.SetInt(MyGamePrefs.SelectedLevel, LevelNo);
            // Levels 1 to 10 store theme 1 and every higher level stores theme 2, which LoadGame
            // later turns into a scene.
            if (LevelNo <= 10)
            {
                PlayerPrefs.SetInt(MyGamePrefs.SelectedTheme, 1);
            }
            else if (LevelNo > 10)
            {
                PlayerPrefs.SetInt(MyGamePrefs.SelectedTheme, 2);
            }
            Tween_Upgrade.myScript.Upgrade_In();
        }

    }
}
