/*
 * A serializable class with no fields, holding no data.
 */
using System;

[Serializable]
public class RateLogClass
{
}
