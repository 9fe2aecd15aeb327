using System;
using Xamarin.Forms;

namespace Loop.App.Effects
{
    /// <summary>
    /// Reports drags in screen coordinates through OnPanUpdated. The Android effect exported as
    /// "XamarinArrow.NonRelativeDragEffect" raises it.
    /// </summary>
    public class NonRelativeDragEffect : RoutingEffect
    {
        public EventHandler<PanUpdatedEventArgs> OnPanUpdated;

        public NonRelativeDragEffect() : base("XamarinArrow." + nameof(NonRelativeDragEffect))
        {
        }
    }
}
