using UnityEngine;

public static class SoomlaAccess
{
    /// <summary>
    /// Adds count coins to the wallet, or takes them back when add is false.
    /// </summary>
    public static void SetCoin(int count, bool isReward, bool add, bool log)
    {
        GameManager.Profile.Wallet.Coin += add ? count : -count;
        if (log)
            Debug.Log(string.Format("Coins {0}{1} (reward: {2}), wallet: {3}", add ? "+" : "-", count, isReward, GameManager.Profile.Wallet.Coin));
    }
}
