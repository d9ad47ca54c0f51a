/*
 * A serializable struct with no fields; its values hold no data.
 */
using System;

[Serializable]
public struct HintLogStruct
{
}
