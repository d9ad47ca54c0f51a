/*
 * Serializable list of the ids of season extra words the player has found.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SeasonLogClass
{
    public List<int> FoundSeasonExtraWordId =new List<int>();
}
