/*
 * Runs the main menu. Awake sets the starting coin balance on first run, clears the selected level
 * and sets CameFromFace. Start sets the theme back to 1, labels the purchase buttons and reports
 * the menu page to the ads manager. Each frame, Update rereads the coin total and hides purchase
 * buttons once their conditions hold. Load_ThemeSel and LoadFaceCapture store the needed prefs and
 * go to the target scene through the Loading scene.
 */
using UnityEngine;

using UnityEngine.UI;


public class MenuManager : MonoBehaviour
{
	public static MenuManager myScript;

	public int TotalCoins;

	public Text Text_TotalCoins;

	public Text[] InAppTexts;

	public Text Btn_Sign;

	public GameObject[] InAppBtns;

	public GameObject ExitPanel;
	
	private bool exitOn =false;

	public bool MenuOn;
    
	void Awake()
	{
		MenuOn = true;
		myScript = this;


		// First run gives 1000 coins. An existing balance is left as it is.
		if (!PlayerPrefs.HasKey (MyGamePrefs.TotalCoins)) 
		{
			PlayerPrefs.SetInt (MyGamePrefs.TotalCoins, 1000);
		}
        // Each menu visit clears the selected level, so a level must be chosen again before play.
        PlayerPrefs.SetInt(MyGamePrefs.SelectedLevel, 0);
        PlayerPrefs.SetInt(MyGamePrefs.CameFromFace, 1);

    }
    // Use this for initialization
    void Start()
	{
        // The theme is set back to 1 on every menu start, whatever was chosen before.
        PlayerPrefs.SetInt(MyGamePrefs.SelectedTheme, 1);
		if (!PlayerPrefs.HasKey ("CheckGplusForFirst")) {
			PlayerPrefs.SetInt ("CheckGplusForFirst", 1);
		}

		for (int i = 0; i < InAppTexts.Length; i++) 
		{

			InAppTexts[i].text = "Buy";
		}

		AdsManager.Instance.SetStatus (ReachedPage.Menu, 0);
	}

	private void FirstTimeAuthentication() 
	{

		
	}

	private void CheckSignInDelay()
	{ 
	}

	public void CheckSignInText()
	{
	}

	// Update is called once per frame
	void Update()
	{
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }

		// Read from PlayerPrefs every frame, so a total saved elsewhere shows up without a
		// refresh.
		TotalCoins = PlayerPrefs.GetInt (MyGamePrefs.TotalCoins);
		Text_TotalCoins.text = TotalCoins.ToString();

		// The activeInHierarchy check stops SetActive from being called again each frame once the
		// button is hidden.
		if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) >= 40 && InAppBtns[0].gameObject.activeInHierarchy)
		{
			InAppBtns[0].gameObject.SetActive(false);
		}

		if (PlayerPrefs.GetString(MyGamePrefs.Unlckd_Bows) == "11111" && InAppBtns[1].gameObject.activeInHierarchy)
		{
			InAppBtns[1].gameObject.SetActive(false);
		}

        // Button 2 hides only when both the level condition and the bow condition hold.
        if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) >= 40 && PlayerPrefs.GetString(MyGamePrefs.Unlckd_Bows) == "11111" && InAppBtns[2].gameObject.activeInHierarchy)
        {
            InAppBtns[2].gameObject.SetActive(false);
        }
	}



	public void Load_ThemeSel(int Count)
	{

        if (SoundsManager.myScript)
        {
            SoundsManager.myScript.Sound_Button.GetComponent<AudioSource>().Play();
        }
		// Mode 3 goes straight to the practice scene and other modes go to theme selection. Both
		// store the mode and set the scene name before loading the Loading scene.
		if (Count != 3)
		{
            PlayerPrefs.SetInt(MyGamePrefs.SelectedMode, Count);
            LoadingManager.SceneName = "ThemeSel";
            Application.LoadLevel("Loading");
			
		}
		else
		{
            PlayerPrefs.SetInt(MyGamePrefs.SelectedMode, Count);
            LoadingManager.SceneName = MyGamePrefs.ThemePraciceScene;
            Application.LoadLevel("Loading");

			
		}

	}

    public void LoadFaceCapture()
    {
        PlayerPrefs.SetInt(MyGamePrefs.CameFromFace, 1);
        LoadingManager.SceneName = "FaceCapture";
        Application.LoadLevel("Loading");
    }

	
}
