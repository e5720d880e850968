/*
 * Defines serializable reward kinds with explicit, fixed integer values.
 */
using System;

[Serializable]
public enum RewardType
{
    /// <summary>
    /// Zero, so an unassigned RewardType defaults to None.
    /// </summary>
    None = 0,
    Coins = 1,
    Unlock = 2,
    WatchToResume = 3,
    DoubleReward = 4,
    x2coins = 5
    , addtime = 6
    , savechar = 7
    ,addarows =8
}
