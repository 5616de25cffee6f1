/// <summary>
/// Indexes of the buff pickups that RewardManager.AddBuffReward spawns (BaseEnemy.DrapBuffItem).
/// </summary>
public static class BuffController
{
    /// <summary>
    /// The shell pickup dropped when the data layer adds "dropshell" to EnemyDied; it flies to the
    /// cannon shell counter.
    /// </summary>
    public const int BuffItemShell = (int)DataCentral.ItemType.Shell;
}
