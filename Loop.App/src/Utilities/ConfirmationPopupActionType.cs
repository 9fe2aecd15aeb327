/*
 * Lists the actions a confirmation popup can be opened for, from page and group deletion up to
 * deleting the user's own account. Values count from zero in declaration order.
 */
namespace Loop.App.Utilities
{
    public enum ConfirmationPopupActionType
    {
        DeletePage,
        LeaveGroup,
        DeleteGroup,
        UnblockConnection,
        CloseApp,
        BlockPerson,
        RemoveController,
        RemoveModerator,
        UnblockPerson,
        DeleteMyAccount
    }
}
