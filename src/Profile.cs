/*
 * Groups the saved sections of a player profile into one serializable object. The constructor
 * creates each section, so a new profile has no null parts.
 */
using System;
using UnityEngine;

[Serializable]
public class Profile
{
    public OnlineProfileClass Online;
    public GameProfileClass Game;
    public MessageLogClass Message;
    public GiftLogClass Gift;
    public RateLogClass RateLog;
    public WalletClass Wallet;
    public string ProfileVersion;
    public DCLogClass DailyChallangeLog;
    public CampaignProfileClass Campaign;
    public Profile()
    {
        Online = new OnlineProfileClass();
        Game = new GameProfileClass();
        Message = new MessageLogClass();
        Gift = new GiftLogClass();
        RateLog=new RateLogClass();
        Wallet = new WalletClass();
        // Stamps the app version that the profile was created with.
        ProfileVersion = Application.version;
        DailyChallangeLog = new DCLogClass();
        Campaign=new CampaignProfileClass();
    }


   
}
