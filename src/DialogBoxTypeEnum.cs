/// <summary>
/// Dialog kinds: Message shows OK; NoInternet shows retry and cancel.
/// </summary>
public enum DialogBoxTypeEnum
{
    Message,
    NoInternet
}
