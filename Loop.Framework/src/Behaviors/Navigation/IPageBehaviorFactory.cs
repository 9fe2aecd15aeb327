using Xamarin.Forms;

namespace Loop.Framework.Behaviors.Navigation
{
    /// <summary>
    /// Attaches the framework's behaviours to each page that navigation creates.
    /// </summary>
    public interface IPageBehaviorFactory
    {
        void ApplyPageBehaviors(Page page);
    }
}
