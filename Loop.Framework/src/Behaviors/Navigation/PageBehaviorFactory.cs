using Xamarin.Forms;

namespace Loop.Framework.Behaviors.Navigation
{
    /// <summary>
    /// Gives navigation pages the behaviour that turns a pop by the device's back button into
    /// navigation hooks.
    /// </summary>
    public class PageBehaviorFactory : IPageBehaviorFactory
    {
        public virtual void ApplyPageBehaviors(Page page)
        {
            if (page is NavigationPage navigationPage)
            {
                navigationPage.Behaviors.Add(new NavigationPageSystemGoBackBehavior());
            }
        }
    }
}
