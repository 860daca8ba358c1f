/*
 * Holds editor-configurable data, created as a Unity asset, for three daily tasks, each with a
 * battle highlight, a target range and a reward, plus lists of bonus and daily-streak rewards.
 */
using System;
using System.Collections.Generic;
using CombatMaster.GDI.Loot;
using UnityEngine;

namespace CombatMaster.GDI
{
  [Serializable]
  [CreateAssetMenu(fileName = "DailyTasksInfo", menuName = "CombatMaster/GDI/DailyTasksInfo")]
  public class DailyTasksInfo : GdiScriptable
  {
    /// <summary>
    /// Each task's three fields share its number and sit under one inspector header.
    /// </summary>
    [Header("Task 1")]
    public BattleHighlight Task1Highlight;
    public Telnovik.Utils.RangeInt Task1TargetRange;
    public LootItem Task1Reward;
    [Header("Task 2")]
    public BattleHighlight Task2Highlight;
    public Telnovik.Utils.RangeInt Task2TargetRange;
    public LootItem Task2Reward;
    [Header("Task 3")]
    public BattleHighlight Task3Highlight;
    public Telnovik.Utils.RangeInt Task3TargetRange;
    public LootItem Task3Reward;
    public List<LootItem> BonusRewards;
    public List<DailyStreakReward> DailyStreakRewards;
  }
}
