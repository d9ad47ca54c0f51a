/// <summary>
/// Invitation menu built on SimpleMenu, with no members of its own.
/// </summary>
public class InvitionMenu : SimpleMenu<InvitionMenu>
{
}
