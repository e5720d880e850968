using UnityEngine;

/// <summary>
/// The script of the "Loading" scene. SceneName is set before that scene opens, and is opened once it starts.
/// </summary>
public class LoadingManager : MonoBehaviour
{
    public static string SceneName;

    void Start()
    {
        Application.LoadLevel(SceneName);
    }
}
