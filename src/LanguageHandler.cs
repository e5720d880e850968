using UnityEngine;

public class LanguageHandler : MonoBehaviour
{
    public static int currentLanguageIndex;

    public string[] Languages;

    public Observer[] Observers;

    /// <summary>
    /// The language button's method: every observer is handed the name of the chosen language.
    /// </summary>
    public void ChangeLanguage(int index)
    {
        currentLanguageIndex = index;
        for (int i = 0; i < Observers.Length; i++)
        {
            Observers[i].OnLanguageChanged(Languages[index]);
        }
    }
}
