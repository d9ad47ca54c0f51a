/*
 * Serializable game profile class with no fields; instances hold nothing.
 */
using System;

[Serializable]
public class GameProfileClass
{
}
