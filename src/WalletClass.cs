/*
 * Holds the player's coins and tokens. A new wallet starts with TimerHandler.GetStartingCoins.
 */
using System;
using System.Collections.Generic;


[Serializable]
public class WalletClass
{
    public int Coin;
    public List<TokenClass> UserTokens=new List<TokenClass>();

    public WalletClass()
    {
        Coin = TimerHandler.GetStartingCoins();
    }
}
