using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the backdrop's Image towards AlphaValue in a quarter of a second. A new AlphFade takes over from
/// one still running; with IsNeedImageFalse the backdrop switches itself off when the fade arrives.
/// </summary>
public class AlphaScript : MonoBehaviour
{
    public float AlphaValue;

    public bool IsNeedImageFalse;

    bool IsFading = false;

    public void AlphFade()
    {
        IsFading = true;
    }

    void Update()
    {
        if (!IsFading)
        {
            return;
        }
        Image image = GetComponent<Image>();
        float step = Time.deltaTime * 4;
        float alpha = image.color.a;
        image.color.a = System.Math.Abs(AlphaValue - alpha) <= step ? AlphaValue : alpha + (AlphaValue > alpha ? step : -step);
        if (image.color.a == AlphaValue)
        {
            IsFading = false;
            if (IsNeedImageFalse)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
