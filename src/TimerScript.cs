using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the level's time down outside practice. At zero the level stops and the offer of more time opens.
/// </summary>
public class TimerScript : MonoBehaviour
{
    public static TimerScript myScript;

    public float TimerTimeInSec;

    public Text Text_Timer;

    void Awake()
    {
        myScript = this;
    }

    void Update()
    {
        if (GameManager.myScript.GameStateAt != GameManager.GameState.AtInGame || GameManager.myScript.GameMode == GameManager.GameModes.Practice)
        {
            return;
        }
        TimerTimeInSec -= Time.deltaTime;
        if (TimerTimeInSec <= 0)
        {
            TimerTimeInSec = 0;
            GameManager.myScript.GameStateAt = GameManager.GameState.AtLF;
            Tween_LF.myScript.Show_TimeVideo();
        }
        Text_Timer.text = "Time : " + (int)TimerTimeInSec;
    }
}
