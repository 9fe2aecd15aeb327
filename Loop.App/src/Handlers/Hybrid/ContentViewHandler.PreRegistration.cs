/*
 * Takes the first root ContentView seen during pre-build as this handler's root, then routes each
 * pre-registered view model to its view's handler.
 */
using Xamarin.Forms;

namespace Loop.App.Handlers.Hybrid
{
    public partial class ContentViewHandler
    {
        void OnPreBuildInitialized(object sender, TreeHandlerArgs args)
        {
            // Once Root is set, later root transitions skip this block, so pre-registrations are
            // routed only once.
            if((this.Root == null) && args.IsRoot && (args.Transition is ContentView handler))
            {
                this.Root = handler;

                foreach(var entry in this.Preregistrations)
                {
                    this.RouteViewModel(GetHandler(entry.View), entry.Instance);
                }
            }
        }
    }
}
