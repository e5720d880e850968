/*
 * Writes the value it receives on a language change straight into the TextMesh.
 */
using UnityEngine;

public class TextObserver : Observer
{
	public TextMesh textHolder;
	public override void OnLanguageChanged(string value)
	{
		textHolder.text = value;
	}
}
