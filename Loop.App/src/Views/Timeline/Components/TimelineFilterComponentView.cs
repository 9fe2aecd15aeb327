/*
 * Passes a caller-supplied filter list to SetBindingContext on this view; it does not change the
 * Filters property.
 */
using Loop.Core.Social.Timeline.Models;
using Loop.Framework.Core.Extensions;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Timeline.Components
{
    public partial class TimelineFilterComponentView
    {
        public void AttachToFilters(IList<TimelineFilter> filters)
        {
            this.SetBindingContext(filters);
        }
    }
}
