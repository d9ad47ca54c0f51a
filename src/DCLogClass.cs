/*
 * Serializable class without fields, so an instance carries nothing.
 */
using System;

[Serializable]
public class DCLogClass
{
}
