using UnityEngine;

/// <summary>
/// Something on screen that follows the language that LanguageHandler hands it.
/// </summary>
public abstract class Observer : MonoBehaviour
{
    public abstract void OnLanguageChanged(string val);
}
