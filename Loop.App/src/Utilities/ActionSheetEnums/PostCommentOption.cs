/*
 * Enumerates the choices on the post comment action sheet, with a separate member for confirming a
 * removal. Values count from zero in declaration order, so inserting a member shifts every later
 * value.
 */
namespace Loop.App.Utilities.ActionSheetEnums
{
    public enum PostCommentOption
    {
        RemoveComment,
        ConfirmRemoveComment,
        ReportComment,
        CopyText
    }
}
