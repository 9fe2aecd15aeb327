using Loop.Framework.AppModel;
using Loop.Framework.Behaviors.Navigation;

namespace Loop.Framework.Popups
{
    /// <summary>
    /// The page behaviour factory that also gives popup pages their behaviours; it needs the
    /// application to find the page below a dismissed popup.
    /// </summary>
    public interface IPopupPageBehaviorFactory : IPageBehaviorFactory
    {
        void Initialize(IApplicationProvider applicationProvider);
    }
}
