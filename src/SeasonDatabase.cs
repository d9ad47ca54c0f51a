/*
 * Scriptable asset holding one season's id, coin and point values, background sprite, levels and
 * extra words.
 */
using System.Collections.Generic;
using UnityEngine;

public class SeasonDatabase : ScriptableObject
{
    public int SeasonId;
    public int Coin;
    public int Point;
    public Sprite LevelBackground;



    public List<LevelDatabaseClass> Levels = new List<LevelDatabaseClass>();

    public List<string> ExtraWords=new List<string>();
}
