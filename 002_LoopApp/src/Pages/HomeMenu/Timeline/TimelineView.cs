using Loop.App.ViewModels.Home;
using Loop.Core.Social.Timeline.Models;
using Loop.Framework.Common.Extensions;
using Loop.Framework.Core.Abstractions.UI;
using Loop.Framework.Core.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu.Timeline
{
	public partial class TimelineView
	{
        /// <summary>
        /// The view model comes from the nearest ancestor layout. With no such ancestor, or no
        /// binding context, the search does nothing.
        /// </summary>
        public void Search(string query)
        {
            this.FirstParentOrDefault<ViewModelBindableStackLayout<TimelineViewModel>>()?.BindingContext?.Search(query);
        }
    }
}
