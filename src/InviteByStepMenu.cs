/// <summary>
/// Invite-by-step popup dialog with no members of its own.
/// </summary>
public class InviteByStepMenu : PopUpDialogBoxMenu<InviteByStepMenu>
{
}
