using UnityEngine;

/// <summary>
/// Runs a level: the mode chosen in the menu, the game state, and the end of the level when all its
/// targets are hit (level complete) or, in arcade, when its arrows run out (the offer of more arrows).
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager myScript;

    // The numbers MenuManager.Load_ThemeSel stores as SelectedMode.
    public enum GameModes { Arcade = 1, TimerAttack = 2, Practice = 3 }

    public enum GameState { AtInGame, AtLF, AtLC }

    public GameModes GameMode;

    public GameState GameStateAt;

    // Set by the bow and arrow, which are not part of this code.
    public int Arrows_Shooted;
    public int Target_Shooted;
    public bool Is_GameStarted;

    public GameObject PracticePopUp;

    void Awake()
    {
        myScript = this;
        GameMode = (GameModes)PlayerPrefs.GetInt(MyGamePrefs.SelectedMode);
    }

    void Start()
    {
        GameStateAt = GameState.AtInGame;
        LevelManager.myScript.AssignTime();
        if (GameMode == GameModes.Practice)
        {
            Mode_Practise.myScript.StartPracticeMode();
        }
    }

    // Runs after LevelManager.Update has counted the arrows left.
    void LateUpdate()
    {
        if (GameStateAt != GameState.AtInGame || GameMode == GameModes.Practice)
        {
            return;
        }
        int level = LevelManager.myScript.SelectedLevel - 1;
        if (Target_Shooted >= LevelManager.myScript.LevelTargetsCount[level])
        {
            GameStateAt = GameState.AtLC;
            int next = PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel) + 1;
            if (PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) < next)
            {
                PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, next);
            }
            Tween_LC.myScript.LC_In();
        }
        else if (GameMode == GameModes.Arcade && Arrows_Shooted >= LevelManager.myScript.LevelArrowCount[level])
        {
            GameStateAt = GameState.AtLF;
            Tween_LF.myScript.Show_ArrowVidoe();
        }
    }

    public void ResetGame_Arrows()
    {
        Arrows_Shooted = 0;
        GameStateAt = GameState.AtInGame;
    }

    public void Show_PracticePopUp()
    {
        PracticePopUp.SetActive(true);
    }
}
