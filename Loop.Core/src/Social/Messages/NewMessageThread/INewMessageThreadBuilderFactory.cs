/*
 * Declares a parameterless factory whose Create returns an INewMessageThreadBuilder.
 */
namespace Loop.Core.Social.Messages.NewMessageThread
{
    public interface INewMessageThreadBuilderFactory
    {
        INewMessageThreadBuilder Create();
    }
}
