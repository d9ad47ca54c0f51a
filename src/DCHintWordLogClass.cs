/*
 * A serializable class with no fields; its instances hold no data.
 */
using System;

[Serializable]
public class DCHintWordLogClass
{
}
