/// <summary>
/// Two ad modes: the ad was seen, or it was clicked.
/// </summary>
public enum AdsModeEnum
{
    Seen,
    Click
}
