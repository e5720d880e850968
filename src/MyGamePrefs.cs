/// <summary>
/// The PlayerPrefs keys that the scripts read and write, and the names of the level scenes.
/// </summary>
public class MyGamePrefs
{
    public const string Unlckd_Levels = "Unlckd_Levels";
    public const string SelectedLevel = "SelectedLevel";
    public const string SelectedTheme = "SelectedTheme";
    public const string SelectedMode = "SelectedMode";
    public const string TotalCoins = "TotalCoins";
    public const string CameFromFace = "CameFromFace";
    public const string Unlckd_Bows = "Unlckd_Bows";

    public const string Theme1Scene = "Theme1";
    public const string Theme2Scene = "Theme2";
    public const string Theme3Scene = "Theme3";
    public const string Theme4Scene = "Theme4";
    public const string ThemePraciceScene = "ThemePractice";

    /// <summary>
    /// One key per level, for 40 levels: level 1 reads LevelStars[0].
    /// </summary>
    public static readonly string[] LevelStars = new string[40];

    static MyGamePrefs()
    {
        for (int i = 0; i < LevelStars.Length; i++)
        {
            LevelStars[i] = "LevelStars" + (i + 1);
        }
    }
}
