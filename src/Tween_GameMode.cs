/*
 * Opens and closes the game mode panel. GameMode_In plays the button sound when a SoundsManager
 * exists and fades in the AlphaBG backdrop. It then grows the panel, pops each entry of Packs in
 * one after another, and shows the close button. GameMode_Out plays the same sound, fades the
 * backdrop to 0 and shrinks everything to zero in 0.25 s with no stagger. Awake publishes the
 * instance through myScript.
 */
using UnityEngine;

public class Tween_GameMode : MonoBehaviour {

	public static Tween_GameMode myScript;
	public GameObject Panel_Pack;
	public GameObject AlphaBG;
	public GameObject Btn_Close;
	public GameObject[] Packs;
    bool active = false;

	void Awake()
	{

		myScript = this;
	}

	void Start()
	{
		
	}

	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			
		}
		
	}

	#region FOR_GameMode
	public void GameMode_In()
	{
		if(SoundsManager.myScript)
		{
			SoundsManager.myScript.Sound_Button.GetComponent<AudioSource>().Play();
		}
		active=true;
		AlphaBG.gameObject.SetActive(true);
		AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0.95f;
		AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = false;
		AlphaBG.GetComponent<AlphaScript>().AlphFade();


		iTween.ScaleTo(Panel_Pack.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutSine));
		for(int i=0;i<Packs.Length;i++)
		{
			// Each pack starts 0.2 s after the one before: index 0 at 0.55 s, 1 at 0.75 s, 2 at
			// 0.95 s. Writing i/5f keeps the division in floats, since i/5 would give 0 for the
			// first five packs.
			iTween.ScaleTo(Packs[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.55+(i/5f), "easetype", iTween.EaseType.easeOutElastic));
		}
		iTween.ScaleTo(Btn_Close.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.easeOutElastic));
	}

	public void GameMode_Out()
	{	
		active=false;
		if(SoundsManager.myScript!=null )
		{
			SoundsManager.myScript.Sound_Button.GetComponent<AudioSource>().Play();
		}
		AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0f;
		AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = true;
		AlphaBG.GetComponent<AlphaScript>().AlphFade();
		
		iTween.RotateFrom(Panel_Pack.gameObject, iTween.Hash("z", 180, "time", 0.25, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutExpo));
		iTween.ScaleTo(Panel_Pack.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.linear));
		for(int i=0;i<Packs.Length;i++)
		{
			iTween.ScaleTo(Packs[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		}
		iTween.ScaleTo(Btn_Close.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
	}
	#endregion
}
