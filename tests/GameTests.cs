/*
 * Drives whole scenes through a command-line host and checks what they print, the saved prefs and
 * the state of named objects. Every test starts from empty prefs and a fresh output buffer, writes
 * the keys it needs, opens a scene with Play and sends it further lines through Host.Run. Printed
 * lines take the form "path: value", "scene: name" or "sound: name", and most assertions match
 * those strings. Tweens in this build finish at once, so scales can be read straight after an open
 * or close, while anything driven by time needs a "wait" line first.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static singletons and share the saved prefs, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test opens a scene through the start, types lines as a user would, and reads the result.
public class GameTests
{
    /// <summary>
    /// Holds every console line of one test; xUnit builds a new instance for each test, so each
    /// test starts reading from an empty writer.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // Sends everything the scripts print into the writer, which is the text that Play returns
        // and the assertions search.
        Console.SetOut(output);
        // Clears saved coins, unlocks and selections left by the previous test, so only the keys a
        // test sets before Play differ from a new player.
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Returns all output written so far, not only this call's, so a second Play in the same test
    /// returns text that still includes the earlier scenes.
    /// </summary>
    string Play(string scene, params string[] lines)
    {
        Host.Start(scene);
        // Lines run in order; they name an object, a member and an optional value, or "wait" with
        // a number of seconds.
        foreach (string line in lines) Host.Run(line);
        return output.ToString();
    }

    /// <summary>
    /// Paths are object names, joined by a slash to a parent name where needed, such as
    /// "Tween_GameMode/AlphaBG".
    /// </summary>
    static GameObject Get(string path) => Host.Get(path);
    static Vector3 Scale(string path) => Get(path).transform.localScale;
    /// <summary>
    /// Scale of a closed panel: x and y at zero with z left at one.
    /// </summary>
    static readonly Vector3 Closed = new Vector3(0, 0, 1);

    /// <summary>
    /// The tests use mode 1 for arrow-limited levels, 2 for the timer attack that shows targets
    /// only and 3 for practice.
    /// </summary>
    static void Level(int mode, int level)
    {
        PlayerPrefs.SetInt(MyGamePrefs.SelectedMode, mode);
        PlayerPrefs.SetInt(MyGamePrefs.SelectedLevel, level);
    }

    [Fact]
    public void MenuStartsNewPlayerAndResetsSelection()
    {
        // Set to a nonzero value first, so the check that it reads 0 afterwards proves the menu
        // reset it.
        PlayerPrefs.SetInt(MyGamePrefs.SelectedLevel, 7);
        string text = Play("Menu");
        // With no saved balance, a new player is shown 1000 coins.
        Assert.Contains("MenuManager/Text_TotalCoins: 1000", text);
        Assert.Contains("MenuManager/InAppTexts2: Buy", text);
        Assert.Contains("AdsManager: reached Menu", text);
        Assert.Equal(0, PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel));
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.CameFromFace));
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.SelectedTheme));
    }

    [Fact]
    public void MenuKeepsBalanceFollowsItAndHidesBoughtInApps()
    {
        PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, 250);
        // Forty unlocked levels hide only the first in-app button; the other two stay until the
        // bow string is filled below.
        PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, 40);
        Assert.Contains("Text_TotalCoins: 250", Play("Menu"));
        Assert.False(Get("InAppBtns0").activeSelf);
        Assert.True(Get("InAppBtns1").activeSelf);
        Assert.True(Get("InAppBtns2").activeSelf);
        PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, 300);
        PlayerPrefs.SetString(MyGamePrefs.Unlckd_Bows, "11111");
        // A wait of zero seconds runs one more update, and the last line printed must be the new
        // balance, so the menu re-reads prefs while open.
        Host.Run("wait 0");
        Assert.EndsWith("Text_TotalCoins: 300\n", output.ToString());
        Assert.False(Get("InAppBtns1").activeSelf);
        Assert.False(Get("InAppBtns2").activeSelf);
    }

    [Fact]
    public void ModesOpenLevelSelectPracticeOrFaceCaptureThroughLoading()
    {
        // Mode 2 goes to ThemeSel and mode 3 to the practice scene, each only after the Loading
        // scene is printed.
        Assert.Contains("scene: Loading\nscene: ThemeSel", Play("Menu", "MenuManager Load_ThemeSel 2"));
        Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.SelectedMode));
        Assert.Contains("scene: Loading\nscene: " + MyGamePrefs.ThemePraciceScene, Play("Menu", "MenuManager Load_ThemeSel 3"));
        Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.SelectedMode));
        Assert.Contains("scene: Loading\nscene: FaceCapture", Play("Menu", "MenuManager LoadFaceCapture"));
    }

    [Fact]
    public void GameModePanelOpensOverDimmedBackdropAndCloses()
    {
        // Opening plays the button sound, and the wait of one second lets the backdrop reach its
        // 0.95 alpha.
        Assert.Contains("sound: Sound_Button", Play("Menu", "Tween_GameMode GameMode_In", "wait 1"));
        GameObject backdrop = Get("Tween_GameMode/AlphaBG");
        Assert.Equal(0.95f, backdrop.GetComponent<Image>().color.a);
        Assert.Equal(Vector3.one, Scale("Tween_GameMode/Panel_Pack"));
        Assert.Equal(Vector3.one, Scale("Tween_GameMode/Packs2"));
        Host.Run("Tween_GameMode GameMode_Out");
        // Closing keeps the backdrop visible until the closing delay passes, so it is hidden only
        // after the following wait.
        Assert.True(backdrop.activeSelf);
        Host.Run("wait 1");
        Assert.False(backdrop.activeSelf);
        Assert.Equal(Closed, Scale("Tween_GameMode/Packs2"));
    }

    [Fact]
    public void CreditsPanelOpensAndCloses()
    {
        Play("Menu", "Tween_Credits Packs_In", "wait 1");
        Assert.Equal(Vector3.one, Scale("Tween_Credits/Panel_Pack"));
        GameObject backdrop = Get("Tween_Credits/AlphaBG");
        Host.Run("Tween_Credits Packs_Out");
        Host.Run("wait 1");
        Assert.Equal(Closed, Scale("Tween_Credits/Panel_Pack"));
        Assert.False(backdrop.activeSelf);
    }

    [Fact]
    public void LevelSelectOpensThenScrollsToHighestUnlockedLevel()
    {
        PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, 5);
        Play("ThemeSel", "Tween_LS1 LS1_In");
        Assert.False(Get("Btn_Sel").activeSelf);
        Assert.Equal(Vector3.one, Scale("Panel_LS1"));
        // The strip is still at zero right after opening; it scrolls only once half a second has
        // passed.
        Assert.Equal(0, Get("SetPosObj").transform.localPosition.x);
        Host.Run("wait 0.5");
        // With five levels unlocked, the expected offset is -4 * 300 = -1200.
        Assert.Equal(-4 * 300, Get("SetPosObj").transform.localPosition.x);
        Host.Run("Tween_LS1 LS1_Out");
        Assert.Equal(Closed, Scale("Panel_LS1"));
    }

    [Fact]
    public void UnlockedCardsStoreLevelAndThemeAndOpenUpgrade_LockedOnesDoNothing()
    {
        PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, 12);
        PlayerPrefs.SetInt(MyGamePrefs.LevelStars[1], 2);
        // Level13 is beyond the twelve unlocked, so pressing it leaves the selection at 0 and the
        // upgrade panel closed.
        string text = Play("ThemeSel", "Level13 NextTo_Upgrade");
        Assert.Contains("Level2/Text_ArrowC: Arrows: 5", text);
        Assert.Contains("Level13/Text_BtnPlay: Locked", text);
        // Unlocked cards print no play text; only locked ones print "Locked".
        Assert.DoesNotContain("Level12/Text_BtnPlay", text);
        Assert.False(Get("Level13/BtnPlay").GetComponent<Button>().enabled);
        Assert.Equal(new[] { true, true, false }, new[] { 0, 1, 2 }.Select(i => Get("Level2/Stars" + i).activeSelf));
        Assert.Equal(0, PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel));
        Assert.Equal(Closed, Scale("Panel_Upgrade"));

        // Level3 stores theme 1 and Level12 stores theme 2 along with level 12, after which the
        // upgrade panel is open.
        Host.Run("Level3 NextTo_Upgrade");
        Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.SelectedTheme));
        Host.Run("Level12 NextTo_Upgrade");
        Assert.Equal(12, PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel));
        Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.SelectedTheme));
        Assert.Equal(Vector3.one, Scale("Panel_Upgrade"));
    }

    [Fact]
    public void StarBadgeShowsNoneAllOrTwoAndSeedsMissingKey()
    {
        // Star keys count from zero: index 0 belongs to Level1 and index 1 to Level2.
        PlayerPrefs.SetInt(MyGamePrefs.LevelStars[0], 3);
        PlayerPrefs.SetInt(MyGamePrefs.LevelStars[1], 2);
        Play("ThemeSel");
        bool[] Badge(int level) => new[] { 0, 1, 2 }.Select(i => Get("Level" + level + "/im_Stars" + i).GetComponent<Image>().enabled).ToArray();
        Assert.Equal(new[] { true, true, true }, Badge(1));
        Assert.Equal(new[] { true, true, false }, Badge(2));
        Assert.Equal(new[] { false, false, false }, Badge(3));
        // Level3 had no saved stars, and opening the scene creates its key.
        Assert.True(PlayerPrefs.HasKey(MyGamePrefs.LevelStars[2]));
    }

    [Fact]
    public void PlayOpensStoredThemeThroughLoading()
    {
        PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, 11);
        PlayerPrefs.SetInt(MyGamePrefs.SelectedMode, 1);
        // In mode 1 the choice of level 11 leads to Theme2Scene, again by way of Loading.
        Assert.Contains("scene: Loading\nscene: " + MyGamePrefs.Theme2Scene, Play("ThemeSel", "Level11 NextTo_Upgrade", "LoadGame ToLoadGame"));
    }

    [Fact]
    public void LevelFoldsOntoFirstTenWithDesertAndCountsDownItsTime()
    {
        // Stored level 13 plays as level 3 in the desert theme with 6 arrows and 4 targets; after
        // two seconds the timer shows 52.
        Level(1, 13);
        string text = Play(MyGamePrefs.Theme2Scene, "wait 2");
        Assert.True(Get("DesertTheme").activeSelf);
        Assert.False(Get("SnowTheme").activeSelf);
        Assert.Equal(3, LevelManager.myScript.SelectedLevel);
        Assert.Contains("Text_ArrowCount: Arrows : 6", text);
        Assert.Contains("Text_TargetCount: Target : 0 / 4", text);
        Assert.Contains("Text_Timer: Time : 52", text);
    }

    [Fact]
    public void TimerAttackOnSnowShowsTargetsOnly_PracticeHasNoTimeLimit()
    {
        // Level 18 in the timer attack shows the snow theme and 6 targets, with no arrow counter.
        Level(2, 18);
        string text = Play(MyGamePrefs.Theme2Scene);
        Assert.True(Get("SnowTheme").activeSelf);
        Assert.False(Get("DesertTheme").activeSelf);
        Assert.Contains("Target : 0 / 6", text);
        Assert.DoesNotContain("Arrows :", text);

        Level(3, 1);
        Play(MyGamePrefs.ThemePraciceScene, "wait 1");
        // Practice keeps the timer at zero yet stays in game after a second, so it has no time
        // limit.
        Assert.Equal(0, TimerScript.myScript.TimerTimeInSec);
        Assert.Equal(GameManager.GameState.AtInGame, GameManager.myScript.GameStateAt);
    }

    [Fact]
    public void AllTargetsHitCompletesLevelWithCoinsThreeStarsAndUnlock()
    {
        Level(1, 1);
        PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, 1000);
        // Three arrows for three targets in level 1 give three stars, 50 coins (1000 to 1050) and
        // unlock level 2.
        string text = Play(MyGamePrefs.Theme1Scene, "GameManager Arrows_Shooted 3", "GameManager Target_Shooted 3", "wait 2");
        Assert.Equal(GameManager.GameState.AtLC, GameManager.myScript.GameStateAt);
        Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
        Assert.Equal(1050, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins));
        Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.LevelStars[0]));
        Assert.Contains("Tween_LC/Text_LevelScore: Coins : 50", text);
        Assert.Contains("sound: Star3Sound\nsound: Sound_LC", text);
        Assert.Contains("AdsManager: reached LevelComplete", text);
        Assert.Contains("GameAnalytics: Complete", text);
        Assert.Equal(Vector3.one, Scale("Tween_LC/im_Stars2"));
    }

    [Fact]
    public void SpareArrowsGiveTwoStarsOnceAndKeepHigherUnlockAndStars()
    {
        Level(1, 2);
        PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, 5);
        PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, 1000);
        // One spare arrow (four shots for three targets) gives two stars; the second run shows
        // that 60 coins are added (1000 to 1060).
        string[] spare = { "GameManager Arrows_Shooted 4", "GameManager Target_Shooted 3", "wait 2" };
        Play(MyGamePrefs.Theme1Scene, spare);
        Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.LevelStars[1]));
        // Raising the stars to 3 before the second run checks that the lower new result does not
        // replace them, and that an unlock of 5 is not lowered.
        PlayerPrefs.SetInt(MyGamePrefs.LevelStars[1], 3);
        PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, 1000);
        string text = Play(MyGamePrefs.Theme1Scene, spare);
        Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.LevelStars[1]));
        Assert.Equal(5, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
        Assert.Equal(1060, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins));
        Assert.Equal(Closed, Scale("Tween_LC/im_Stars2"));
        Assert.DoesNotContain("Star3Sound", text);
    }

    [Fact]
    public void ArrowsRunOutOfferMoreArrows_RewardResumes_DecliningFails()
    {
        Level(1, 1);
        // One target hit and five arrows used ends the arrows and opens the more-arrows offer
        // instead of failing at once.
        Play(MyGamePrefs.Theme1Scene, "GameManager Target_Shooted 1", "GameManager Arrows_Shooted 5");
        Assert.Equal(GameManager.GameState.AtLF, GameManager.myScript.GameStateAt);
        Assert.Equal(Vector3.one, Scale("Panel_ArrowVideo"));

        // Taking the reward sets the shot count back to zero, closes the offer and resumes with
        // five arrows.
        Host.Run("Tween_LF AddArrows");
        Assert.Equal(0, GameManager.myScript.Arrows_Shooted);
        Assert.Equal(GameManager.GameState.AtInGame, GameManager.myScript.GameStateAt);
        Assert.Equal(Closed, Scale("Panel_ArrowVideo"));
        Assert.Equal(5, LevelManager.myScript.CurrentArrowCount);

        Host.Run("GameManager Arrows_Shooted 5");
        // Running out a second time and then skipping to the fail panel leaves the offer closed
        // and reports the fail to sound, ads and analytics.
        Host.Run("Tween_LF LF_In");
        Assert.Equal(GameManager.GameState.AtLF, GameManager.myScript.GameStateAt);
        Assert.Equal(Closed, Scale("Panel_ArrowVideo"));
        Assert.Equal(Vector3.one, Scale("Tween_LF/Panel_LF"));
        Assert.Contains("sound: Sound_LF", output.ToString());
        Assert.Contains("AdsManager: reached LevelFail", output.ToString());
        Assert.Contains("GameAnalytics: Fail", output.ToString());
    }

    [Fact]
    public void TimeRunsOutOfferMoreTime_RewardResumesWithFifteenSeconds()
    {
        Level(2, 1);
        // A timer of 0.01 seconds runs out within the first update, stops at zero and opens the
        // more-time offer.
        Play(MyGamePrefs.Theme1Scene, "TimerScript TimerTimeInSec 0.01");
        Assert.Equal(GameManager.GameState.AtLF, GameManager.myScript.GameStateAt);
        Assert.Equal(0, TimerScript.myScript.TimerTimeInSec);
        Assert.Equal(Vector3.one, Scale("Panel_TimeVideo"));

        Host.Run("Tween_LF AddTime");
        Assert.Equal(GameManager.GameState.AtInGame, GameManager.myScript.GameStateAt);
        // The range allows for the time that may tick between the reward and the check.
        Assert.InRange(TimerScript.myScript.TimerTimeInSec, 14.9f, 15f);
        Assert.Equal(Closed, Scale("Panel_TimeVideo"));
        Assert.False(Get("Tween_LF/AlphaBG").activeSelf);

        // Showing the character offer and then saving closes it and clears the hold flag.
        Host.Run("Tween_LF Show_CharVideo");
        Host.Run("Tween_LF SaveChar");
        Assert.Equal(Closed, Scale("Panel_CharVideo"));
        Assert.False(Tween_LF.myScript.Is_HoldAtLF);
    }

    [Fact]
    public void PracticeRoundsMoveTargetAndShowPopupASecondAfterNextDistance()
    {
        Level(3, 0);
        // The popup is still hidden half a second after NextDistance and is shown once another 0.6
        // seconds pass.
        string text = Play(MyGamePrefs.ThemePraciceScene, "Mode_Practise NextDistance", "wait 0.5");
        Assert.True(Get("Level_Practce").activeSelf);
        Assert.Contains("Text_Distance: Distance : 0", text);
        Assert.False(Get("PracticePopUp").activeSelf);
        Host.Run("wait 0.6");
        Assert.True(Get("PracticePopUp").activeSelf);
        Host.Run("Mode_Practise StartPracticeMode");
        Assert.Contains("Text_Distance: Distance : 5", output.ToString());
        // Starting the round shows distance 5 and moves the target to x = -10.
        Assert.Equal(-10, Get("TargetObj").transform.localPosition.x);
        Assert.True(GameManager.myScript.Is_GameStarted);
    }

    [Fact]
    public void ApplesFallFreeOfTheirParents()
    {
        Level(3, 0);
        Play(MyGamePrefs.ThemePraciceScene);
        Transform apple = Get("LevelApples/Apples0").transform;
        Transform practiceApple = Get("Apples0/Apple").transform;
        // Each call detaches the apples from their parents and turns physics on for them.
        Host.Run("LevelApples MakeFalseIsKinemetic");
        Host.Run("LevelPracticeApples MakeFalseIsKinemetic");
        Assert.Null(apple.parent);
        Assert.False(apple.GetComponent<Rigidbody>().isKinematic);
        Assert.Null(practiceApple.parent);
        Assert.False(practiceApple.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void CartGoesForwardPausesAndComesBackTurningItsWheels()
    {
        Level(1, 1);
        // After 2.6 seconds the cart sits at x = 6 with its wheels turned to about -199 degrees;
        // 1.5 seconds later it is heading back and the angle has grown.
        Play(MyGamePrefs.Theme1Scene, "wait 2.6");
        Transform cart = Get("Movement").transform;
        Assert.Equal(new Vector3(6, 0, 0), cart.position);
        float turned = Get("Wheels0").transform.localEulerAngles.x;
        Assert.InRange(turned, -200, -198);
        Host.Run("wait 1.5");
        Assert.InRange(cart.position.x, 0.1f, 5.9f);
        Assert.True(Get("Wheels0").transform.localEulerAngles.x > turned);
    }

    [Fact]
    public void ScorePopupsShowOnTheTextAndOnClones()
    {
        Level(1, 1);
        Play(MyGamePrefs.Theme1Scene);
        GUIText source = Get("MainText").GetComponent<GUIText>();
        // Tweens finish at once, so the popup is checked in its end state: text "+5" and alpha
        // zero.
        Text_Up.myScript.TextUp(source, 5);
        GUIText popup = Get("Text_Up").GetComponent<GUIText>();
        Assert.Equal("+5", popup.text);
        Assert.Equal(0, popup.color.a);
        Text_Up.myScript.TextUpClone(source, 1, Vector3.zero);
        Text_Up.myScript.TextUpClone2(source, 1, Vector3.zero);
        foreach (GameObject clone in new[] { Text_Up.myScript.Clone, Text_Up.myScript.Clone2 })
        {
            Assert.True(clone.activeSelf);
            Assert.Equal("+1", clone.GetComponent<GUIText>().text);
            // Screen.width / 35 is integer division, so the expected size drops any remainder.
            Assert.Equal(Screen.width / 35, clone.GetComponent<GUIText>().fontSize);
        }
    }

    [Fact]
    public void LanguageSwitchUpdatesEveryObserver()
    {
        // Switching to index 1 updates the text, image and sprite observers alike to entry 1 of
        // their sources.
        Assert.Contains("TextObserver/textHolder: Deutsch", Play("Menu", "LanguageHandler ChangeLanguage 1"));
        Assert.Equal(1, LanguageHandler.currentLanguageIndex);
        ImageObserver image = Get("ImageObserver").GetComponent<ImageObserver>();
        Assert.Same(image.sourceSprites[1], image.targetImg.sprite);
        SpriteeObserver sprite = Get("SpriteeObserver").GetComponent<SpriteeObserver>();
        Assert.Same(sprite.sourceSprites[1], sprite.targetImg.sprite);
    }
}
