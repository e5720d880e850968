// Plain stand-in for the ads service: it logs the pages the game reaches. With no ad network a rewarded
// video counts as watched, and its reward is handed on to the game at once.
using UnityEngine;

public enum ReachedPage { Menu, LevelComplete, LevelFail }

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();
    public float levelFailAdDelay = 1, levelCompleteAdDelay = 1;

    public void SetStatus(ReachedPage page, int value) => Debug.Log("AdsManager: reached " + page);

    public void SetStatusWithDelay(ReachedPage page, float delay, int value = 0) =>
        Debug.Log("AdsManager: reached " + page + ", ad after " + delay + " s");

    public void ShowRewardedVideo(RewardType reward)
    {
        Debug.Log("AdsManager: rewarded video watched, reward " + reward);
        if (reward == RewardType.addtime) Tween_LF.myScript.AddTimeAfter();
        else if (reward == RewardType.addarows) Tween_LF.myScript.AddArrowsAfter();
        else if (reward == RewardType.savechar) Tween_LF.myScript.SaveCharAfter();
    }
}
