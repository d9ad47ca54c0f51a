using System;

[Serializable]
public class TokenClass
{
}
