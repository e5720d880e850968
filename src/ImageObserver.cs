/*
 * Puts the sprite for the current language index into the UI image whenever the language changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageObserver:Observer
{
	public Image targetImg;
	public Sprite[] sourceSprites;

	public override void OnLanguageChanged(string val)
	{
		targetImg.sprite = sourceSprites[LanguageHandler.currentLanguageIndex];
	}
}
