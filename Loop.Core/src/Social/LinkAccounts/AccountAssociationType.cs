/*
 * Marks an account link as either the first or an additional one.
 */
namespace Loop.Core.Social.LinkAccounts
{
    public enum AccountAssociationType
    {
        First,
        Additional,
    }
}
