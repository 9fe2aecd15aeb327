using System;
using System.Linq;
using Loop.App.Controls;
using Xamarin.Forms;

namespace Loop.App.Views.Leave
{
    /// <summary>
    /// The scroll of an entitlement's details: it scrolls to an episode (ScrollToItem, with the
    /// episode) when the episode is opened, and says when its binding context has come
    /// (ScrollToItemDefined), so the page can hand ScrollToItem to its view model.
    /// </summary>
    public class LeaveEntitlementScrollView : ControlledScrollView
    {
        public Action ScrollToItemDefined { get; set; }

        public void ScrollToItem(object item)
        {
            var view = this.Descendants().OfType<View>().FirstOrDefault(x => x != this && ReferenceEquals(x.BindingContext, item));
            if (view != null)
            {
                ScrollToAsync(view, ScrollToPosition.MakeVisible, true);
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            ScrollToItemDefined?.Invoke();
        }
    }
}
