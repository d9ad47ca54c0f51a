/*
 * Serializable list of integer log entries, extending the shared BaseLogClass.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class MainWordLogClass : BaseLogClass
{
    public List<int> Log =new List<int>();
}
