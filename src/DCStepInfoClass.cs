/*
 * One daily challenge step, holding the length of its base word.
 */
using System;

[Serializable]
public class DCStepInfoClass
{
    public int BaseWordLength;
}
