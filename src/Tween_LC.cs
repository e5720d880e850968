/*
 * Runs the level complete screen. When the CanCheckSound pref is 1, Update caches the
 * "IngameSound" object, and LC_In hides it. LC_In also fades in the AlphaBG backdrop, tweens the
 * buttons, panel and title into view, shows the level's coin score and adds it to the saved
 * TotalCoins. Check_Stars then awards two or three stars from the arrows used, saves the star
 * record and uses Invoke to schedule star sounds at the same times the star images grow. LC_In
 * also calls AdsManager and logs a GameAnalytics completion event.
 */
using UnityEngine;

public class Tween_LC : MonoBehaviour
{
    #region FOR_LC_SCREEN

    public static Tween_LC myScript;
    public GameObject Btn_Retry;
    public GameObject Btn_Home;
    public GameObject Btn_Mg;
    public GameObject Panel_LF;
    public GameObject Ttl_LF;
    public GameObject Btn_Share;
    public GameObject Btn_Like;
    public GameObject Btn_Video;
    public GameObject AlphaBG;
    public UnityEngine.UI.Text Text_LevelScore;
    public UnityEngine.UI.Image[] im_Stars;	//2DImages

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
        // SoundObj is searched for by name only while it is null, so once it is found, or set in
        // the Inspector, Find no longer runs each frame.
        if (PlayerPrefs.GetInt("CanCheckSound") == 1)
        {
            if (SoundObj == null)
            {
                SoundObj = GameObject.Find("IngameSound");
            }


        }

    }

    public GameObject SoundObj;

    public void LC_In()
    {
        if (SoundObj != null)
            SoundObj.gameObject.SetActive(false);
        AlphaBG.gameObject.SetActive(true);
        AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0.9f;
        AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = false;
        AlphaBG.GetComponent<AlphaScript>().AlphFade();

        // The buttons move to world y 90 in a cascade: Retry at 0.55 s, Home and Mg at 0.65 s,
        // Share and Like at 0.75 s, then Video grows to 1.4 at 0.85 s.
        iTween.MoveTo(Btn_Home.gameObject, iTween.Hash("y", 90, "time", 0.5, "islocal", false, "delay", 0.65, "easetype", iTween.EaseType.easeInOutElastic));
        iTween.MoveTo(Btn_Mg.gameObject, iTween.Hash("y", 90, "time", 0.5, "islocal", false, "delay", 0.65, "easetype", iTween.EaseType.easeInOutElastic));
        iTween.MoveTo(Btn_Retry.gameObject, iTween.Hash("y", 90, "time", 0.5, "islocal", false, "delay", 0.55, "easetype", iTween.EaseType.easeInOutElastic));
        iTween.MoveTo(Btn_Share.gameObject, iTween.Hash("y", 90, "time", 0.5, "islocal", false, "delay", 0.75, "easetype", iTween.EaseType.easeInOutElastic));
        iTween.MoveTo(Btn_Like.gameObject, iTween.Hash("y", 90, "time", 0.5, "islocal", false, "delay", 0.75, "easetype", iTween.EaseType.easeInOutElastic));
        iTween.ScaleTo(Btn_Video.gameObject, iTween.Hash("x", 1.4f, "y", 1.4f, "time", 0.5, "islocal", false, "delay", 0.85d, "easetype", iTween.EaseType.easeInOutElastic));
        iTween.ScaleTo(Panel_LF.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(Ttl_LF.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.25, "easetype", iTween.EaseType.easeOutElastic));

        // SelectedLevel is treated as 1-based, so level 1 reads index 0.
        Text_LevelScore.text = "Coins : " + LevelManager.myScript._iLevelScore[LevelManager.myScript.SelectedLevel - 1];

        // The score is added on every call. For example, a total of 100 and a level score of 25
        // save 125, and a second call adds 25 again.
        PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins) + LevelManager.myScript._iLevelScore[LevelManager.myScript.SelectedLevel - 1]);

        Check_Stars();
        Invoke("ShowAd", 1.7f);

        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay, 0);

        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "Completed");
    }

    void ShowAd()
    {
    }


    void Check_Stars()
    {
        // Arrows used is LevelArrowCount minus CurrentArrowCount, and three stars are given only
        // when this equals the target count. For example, with 10 arrows and 6 targets, 4 left
        // means 6 used, so three stars; 3 left means 7 used, so two stars.
        if (LevelManager.myScript.LevelTargetsCount[LevelManager.myScript.SelectedLevel - 1] == LevelManager.myScript.LevelArrowCount[LevelManager.myScript.SelectedLevel - 1] - LevelManager.myScript.CurrentArrowCount)
        {
            Debug.Log("----Perfect Game Got 3 Stars");
            iTween.ScaleTo(im_Stars[0].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.8f, "delay", 1f, "easetype", iTween.EaseType.easeOutElastic));
            iTween.ScaleTo(im_Stars[1].gameObject, iTween.Hash("x", 1.25f, "y", 1.25f, "time", 0.8f, "delay", 1.25d, "easetype", iTween.EaseType.easeOutElastic));
            iTween.ScaleTo(im_Stars[2].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.8f, "delay", 1.5d, "easetype", iTween.EaseType.easeOutElastic));

            // The sound delays match the star tween delays, and the completion clip follows at 1.8
            // s.
            Invoke("Star1Sound", 1f);
            Invoke("Star2Sound", 1.25f);
            Invoke("Star3Sound", 1.5f);
            Invoke("LcSound", 1.8f);
            
            // The saved record is keyed by the SelectedLevel pref, not by LevelManager's
            // SelectedLevel.
            if (PlayerPrefs.GetInt(MyGamePrefs.LevelStars[PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel) - 1]) <= 3)
            {
                PlayerPrefs.SetInt(MyGamePrefs.LevelStars[PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel) - 1], 3);
            }
        }
        else
        {
            Debug.Log("----Got 2 Stars");
            iTween.ScaleTo(im_Stars[0].gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.8f, "delay", 1f, "easetype", iTween.EaseType.easeOutElastic));
            iTween.ScaleTo(im_Stars[1].gameObject, iTween.Hash("x", 1.25f, "y", 1.25f, "time", 0.8f, "delay", 1.25f, "easetype", iTween.EaseType.easeOutElastic));

            // A two-star finish writes 2 only over a lower record, so an earlier three stars stay.
            if (PlayerPrefs.GetInt(MyGamePrefs.LevelStars[PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel) - 1]) < 3)
            {
                PlayerPrefs.SetInt(MyGamePrefs.LevelStars[PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel) - 1], 2);
            }
            // With no third star, the completion clip moves up to 1.5 s.
            Invoke("Star1Sound", 1f);
            Invoke("Star2Sound", 1.25f);
            Invoke("LcSound", 1.5f);
        }
    }


    /// <summary>
    /// Check_Stars reaches these helpers only through Invoke by name, so each string there must
    /// match its method name exactly.
    /// </summary>
    void Star1Sound()
    {
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.StopAllSounds();


            SoundsManager.myScript.Star1Sound.GetComponent<AudioSource>().Play();
        }
    }
    void Star2Sound()
    {
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.StopAllSounds();

            SoundsManager.myScript.Star2Sound.GetComponent<AudioSource>().Play();
        }
    }
    void Star3Sound()
    {
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.StopAllSounds();

            SoundsManager.myScript.Star3Sound.GetComponent<AudioSource>().Play();
        }
    }
    void LcSound()
    {
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.StopAllSounds();

            SoundsManager.myScript.Sound_LC.GetComponent<AudioSource>().Play();
        }
    }
    #endregion
}
