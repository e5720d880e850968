/*
 * Upgrade_In plays the button sound when a SoundsManager exists, fades AlphaBG up to 0.95 alpha
 * and leaves it on, then scales Panel_Upgrade from closed to full with an elastic ease.
 */
using UnityEngine;

/// <summary>
/// Opens the upgrade panel that holds the Play button, over the dimmed backdrop.
/// </summary>
public class Tween_Upgrade : MonoBehaviour
{
    public static Tween_Upgrade myScript;
    public GameObject Panel_Upgrade;
    public GameObject AlphaBG;

    void Awake()
    {
        myScript = this;
    }

    public void Upgrade_In()
    {
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.Sound_Button.GetComponent<AudioSource>().Play();
        }
        // AlphaBG must hold both an Image and an AlphaScript.
        AlphaBG.gameObject.SetActive(true);
        AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0.95f;
        AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = false;
        AlphaBG.GetComponent<AlphaScript>().AlphFade();

        iTween.ScaleTo(Panel_Upgrade.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
    }
}
