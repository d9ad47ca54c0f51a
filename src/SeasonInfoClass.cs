/*
 * Serializable season entry: name sprite, map id and level count.
 */
using System;
using UnityEngine;

[Serializable]
public class SeasonInfoClass
{
    
    public Sprite SeasonName;
    public int MapId;
    public int LevelCount;
}
