/*
 * Serializable container for a list of DCHintWordLogClass hint entries.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class DCHintLogClass
{
    public List<DCHintWordLogClass> Log = new List<DCHintWordLogClass>();

}
