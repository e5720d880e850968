/*
 * Opens and closes the credits panel with tweens. Packs_In turns on the AlphaBG backdrop and fades
 * it toward 0.95 through its AlphaScript. It then spins the panel in from 180 degrees and grows
 * the panel and the close button to full size. Packs_Out sets the backdrop target to 0 and shrinks
 * both to zero.
 */
using UnityEngine;

public class Tween_Credits : MonoBehaviour
{

    public static Tween_Credits myScript;
    public GameObject Panel_Pack;
    public GameObject AlphaBG;
    public GameObject Btn_Close;

    #region FOR_CREDITS

    public void Packs_In()
    {
        AlphaBG.gameObject.SetActive(true);
        AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0.95f;
        AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = false;
        AlphaBG.GetComponent<AlphaScript>().AlphFade();

        iTween.RotateFrom(Panel_Pack.gameObject, iTween.Hash("z", 180, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutExpo));
        // Scaling ends at 0.25 s while the spin runs for 0.5 s.
        iTween.ScaleTo(Panel_Pack.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_Close.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0f, "easetype", iTween.EaseType.easeOutElastic));
    }

    public void Packs_Out()
    {
        AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0;
        AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = true;
        AlphaBG.GetComponent<AlphaScript>().AlphFade();

        iTween.RotateFrom(Panel_Pack.gameObject, iTween.Hash("z", 180, "time", 0.25, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutExpo));
        // On close, the spin and both shrinks start together and each lasts 0.25 s.
        iTween.ScaleTo(Panel_Pack.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_Close.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
    }
    #endregion
}
