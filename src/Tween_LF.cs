/*
 * Runs the level-failed screen and its three rewarded-video offers: more time, more arrows and
 * saving the character. LF_In stops the sounds, sets the game state to failed and closes every
 * offer panel. It then dims the background, animates the buttons, panel and title in, schedules
 * the ad status and logs a failed progression. AddTime, AddArrows and SaveChar each set one of the
 * three fail flags and request a rewarded video. The matching ...After methods close their panel
 * and clear Is_HoldAtLF, and the Show_/Hide_ pairs open or close each offer panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GameAnalyticsSDK;
public class Tween_LF : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so it holds whichever instance ran Awake last.
    /// </summary>
    public static Tween_LF myScript;
    public GameObject Btn_Home, Btn_Mg;
    public GameObject Panel_LF, Ttl_LF;
    public GameObject AlphaBG, ShareImge;
    public GameObject Panel_ArrowVideo, Panel_TimeVideo, Panel_CharVideo;
    /// <summary>
    /// True while an offer panel is open; the Show_ methods set it, and the Hide_ methods and the
    /// ...After methods for time, arrows and the character clear it.
    /// </summary>
    public bool Is_HoldAtLF;
	/// <summary>
	/// Records which offer was requested last; each request method sets exactly one of these to
	/// true and the other two to false.
	/// </summary>
	public bool IsTimeFail, IsCharFail, IsArrowFail;
    public GameObject SoundObj;
    void Awake()
    {
        myScript = this;
        Is_HoldAtLF = false;
    }

    void Start()
    {
        IsTimeFail = false; IsCharFail = false; IsArrowFail = false;
    }

    void Update()
    {
        // The name lookup runs every frame, but only while the preference equals 1 and no sound
        // object is held; once Find returns an active object, the lookups stop.
        if (PlayerPrefs.GetInt("CanCheckSound") == 1 && SoundObj == null)
        {
            SoundObj = GameObject.Find("IngameSound");
        }
    }

    public void LF_In() 
	{
		// Can still be null if the preference was not 1 or no object with that name was active
		// yet.
		if(SoundObj != null)
		{
			SoundObj.gameObject.SetActive(false);
		}
        if(SoundsManager.myScript != null)
        {
            // Stops all other audio first so the fail sound plays alone.
            SoundsManager.myScript.StopAllSounds();
            SoundsManager.myScript.Sound_LF.GetComponent<AudioSource>().Play();
        }
      
        GameManager.myScript.GameStateAt = GameManager.GameState.AtLF;

        // Each Hide call clears Is_HoldAtLF and fades the background toward 0 with
        // IsNeedImageFalse true; the background lines below must come after these calls so their
        // 0.8 setting is the one left in place.
        Hide_ArrowVidoe();
        Hide_TimeVideo();
        Hide_CharVideo();

       
        AlphaBG.gameObject.SetActive(true);
        AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0.8f;
        AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = false;
        AlphaBG.GetComponent<AlphaScript>().AlphFade();

       

        // The delays stagger the entrance: title and share image at 0.25 s, panel at 0.5 s, home
        // button at 0.55 s and the other button at 0.65 s; y 93 is a world position because
        // islocal is false.
        iTween.MoveTo(Btn_Home.gameObject, iTween.Hash("y", 93, "time", 0.5, "islocal", false, "delay", 0.55, "easetype", iTween.EaseType.easeInOutElastic));
        iTween.MoveTo(Btn_Mg.gameObject, iTween.Hash("y", 93, "time", 0.5, "islocal", false, "delay", 0.65, "easetype", iTween.EaseType.easeInOutElastic));
        iTween.ScaleTo(Panel_LF.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(Ttl_LF.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.25, "easetype", iTween.EaseType.easeOutElastic));
        if(ShareImge != null)
        {
            iTween.ScaleTo(ShareImge.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.25, "easetype", iTween.EaseType.easeOutElastic));
        }
        Invoke("ShowAd", 1.5f);
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail,AdsManager.Instance.levelFailAdDelay);
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, "Fail");
    }

	private void ShowAd()
	{
    }

	/// <summary>
	/// Requests the time reward; IsTimeFail is left as the only flag set.
	/// </summary>
	public void AddTime() 
	{
		IsTimeFail = true;
		IsCharFail = false;
		IsArrowFail = false;

		AdsManager.Instance.ShowRewardedVideo(RewardType.addtime);
	}

	/// <summary>
	/// Puts play back: it hides the background at once, sets the timer to 15 seconds, shrinks the
	/// time panel over 0.2 s and returns the state to in-game.
	/// </summary>
	public void AddTimeAfter() 
	{
		AlphaBG.gameObject.SetActive(false);
		AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0;
		TimerScript.myScript.TimerTimeInSec = 15f;

		iTween.ScaleTo(Panel_TimeVideo.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		Is_HoldAtLF = false;
		GameManager.myScript.GameStateAt = GameManager.GameState.AtInGame;
	}

    /// <summary>
    /// Unlike AddTimeAfter, this leaves GameStateAt as it is and calls
    /// GameManager.ResetGame_Arrows.
    /// </summary>
    public void AddArrowsAfter() 
	{
		AlphaBG.gameObject.SetActive(false);
		AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0;

		iTween.ScaleTo(Panel_ArrowVideo.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		GameManager.myScript.ResetGame_Arrows();
		Is_HoldAtLF = false;
    }

    /// <summary>
    /// Only closes the panel and clears the hold flag; neither the game state nor the timer
    /// changes.
    /// </summary>
    public void SaveCharAfter() 
	{
		AlphaBG.gameObject.SetActive(false);
		AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0;

		iTween.ScaleTo(Panel_CharVideo.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		Is_HoldAtLF = false;
    }

    public void SaveChar()
    {
        IsTimeFail=false;IsCharFail = true;IsArrowFail = false;
		AdsManager.Instance.ShowRewardedVideo(RewardType.savechar);
	}

	public void AddArrows()
    {
		IsTimeFail=false;IsCharFail = false;IsArrowFail = true;
        AdsManager.Instance.ShowRewardedVideo(RewardType.addarows);
	}

    /// <summary>
    /// Dims to 0.5, lighter than the 0.8 the fail screen uses, grows the panel to full size over 1
    /// s and sets the hold flag.
    /// </summary>
    public void Show_ArrowVidoe()
    {
        AlphaBG.gameObject.SetActive(true);
        AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0.5f;
        AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = false;
        AlphaBG.GetComponent<AlphaScript>().AlphFade();
        iTween.ScaleTo(Panel_ArrowVideo.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        Is_HoldAtLF = true;
    }

    /// <summary>
    /// Keeps the background active and fades it to 0 with IsNeedImageFalse true, then shrinks the
    /// panel over 0.2 s.
    /// </summary>
    public void Hide_ArrowVidoe()
    {
        AlphaBG.gameObject.SetActive(true);
        AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0f;
        AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = true;
        AlphaBG.GetComponent<AlphaScript>().AlphFade();
        iTween.ScaleTo(Panel_ArrowVideo.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        Is_HoldAtLF = false;
    }

    /// <summary>
    /// Same steps as Show_ArrowVidoe, but for the time offer panel.
    /// </summary>
    public void Show_TimeVideo()
    {
        AlphaBG.gameObject.SetActive(true);
        AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0.5f;
        AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = false;
        AlphaBG.GetComponent<AlphaScript>().AlphFade();
        iTween.ScaleTo(Panel_TimeVideo.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        Is_HoldAtLF = true;
    }

    /// <summary>
    /// Same steps as Hide_ArrowVidoe, but for the time offer panel.
    /// </summary>
    public void Hide_TimeVideo()
    {
        AlphaBG.gameObject.SetActive(true);
        AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0f;
        AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = true;
        AlphaBG.GetComponent<AlphaScript>().AlphFade();
        iTween.ScaleTo(Panel_TimeVideo.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        Is_HoldAtLF = false;
    }

    /// <summary>
    /// Same steps as Show_ArrowVidoe, but for the character offer panel.
    /// </summary>
    public void Show_CharVideo()
    {
        AlphaBG.gameObject.SetActive(true);
        AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0.5f;
        AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = false;
        AlphaBG.GetComponent<AlphaScript>().AlphFade();
        iTween.ScaleTo(Panel_CharVideo.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        Is_HoldAtLF = true;
    }

    /// <summary>
    /// Same steps as Hide_ArrowVidoe, but for the character offer panel.
    /// </summary>
    public void Hide_CharVideo()
    {
        AlphaBG.gameObject.SetActive(true);
        AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0;
        AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = true;
        AlphaBG.GetComponent<AlphaScript>().AlphFade();
        iTween.ScaleTo(Panel_CharVideo.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        Is_HoldAtLF = false;
    }
}
