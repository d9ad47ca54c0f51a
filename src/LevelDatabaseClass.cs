/*
 * Serializable class with no fields; its instances carry no data.
 */
using System;

[Serializable]
public class LevelDatabaseClass
{
}
