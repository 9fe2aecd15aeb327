/*
 * Declares a parameterless factory for IMessageThreadProvider instances; because it takes no id,
 * the thread id is supplied afterward through Initialize.
 */
namespace Loop.Core.Social.Messages.ThreadProviders
{
    public interface IMessageThreadProviderFactory
    {
        IMessageThreadProvider CreateProvider();
    }
}
