/*
 * Opens and closes the level-select panel. LS1_In dims the background to 0.95, grows the outer
 * panel and then the levels panel, slides the close button in and hides Btn_Sel. Half a second
 * later it calls CallSetPos to position the scroll view. LS1_Out plays the button sound, fades the
 * background out, spins and shrinks both panels and moves the close button away at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class Tween_LS1 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; it points to the last instance to wake.
    /// </summary>
    public static Tween_LS1 myScript;
    public GameObject Panel_LS1;
    public GameObject PanelLevels;
    public GameObject AlphaBG;
    public GameObject Btn_Close;
    public GameObject Btn_Sel;
    public GameObject SetPosObj;
    private bool active = false;
    void Awake()
    {
        myScript = this;
    }

    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            
        }
    }

    public void LS1_In()
    {
        active = true;
        AlphaBG.gameObject.SetActive(true);
        AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0.95f;
        AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = false;
        AlphaBG.GetComponent<AlphaScript>().AlphFade();
        iTween.ScaleTo(Panel_LS1.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear));
        // The levels panel waits 0.5 s, until the outer panel's 0.5 s linear grow is done, then
        // grows elastically for 1 s; the close button reaches local y 290 starting at 1 s.
        iTween.ScaleTo(PanelLevels.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.5, "easetype", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(Btn_Close.gameObject, iTween.Hash("y", 290, "time", 0.5, "islocal", true, "delay", 1, "easetype", iTween.EaseType.easeInOutElastic));
        Btn_Sel.gameObject.SetActive(false);
        // Runs SetPos after 0.5 s, when the outer panel has reached full scale.
        Invoke("CallSetPos", 0.5f);
    }
    public void CallSetPos()
    {
        print("This is");
        SetPosObj.GetComponent<SetScrollPos>().SetPos();
    }
    public void LS1_Out()
    {
        active = false;
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.Sound_Button.GetComponent<AudioSource>().Play();
        }
        AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0f;
        AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = true;
        AlphaBG.GetComponent<AlphaScript>().AlphFade();
        // RotateFrom starts the panel at z 180 and turns it back to its current angle over 0.2 s
        // while it shrinks.
        iTween.RotateFrom(Panel_LS1.gameObject, iTween.Hash("z", 180, "time", 0.2, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.ScaleTo(Panel_LS1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(PanelLevels.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        // A time of 0 makes the close button jump straight to local y 1500.
        iTween.MoveTo(Btn_Close.gameObject, iTween.Hash("y", 1500, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutElastic));
    }
}
