/*
 * Serializable list of hint log entries, extending the shared BaseLogClass.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class HintLogClass : BaseLogClass
{
    public List<HintLogStruct> Log = new List<HintLogStruct>();

}
