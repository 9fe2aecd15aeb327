// Stand-in for Rg.Plugins.Popup (not served here): a page shown above the app's pages on the popup
// stack of PopupNavigation.
using System;
using System.Linq;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

        public static readonly BindableProperty SystemPaddingSidesProperty =
            BindableProperty.Create(nameof(SystemPaddingSides), typeof(PaddingSide), typeof(PopupPage), PaddingSide.All);

        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(IPopupAnimation), typeof(PopupPage));

        /// <summary>
        /// Raised when the user taps outside the popup's content.
        /// </summary>
        public event EventHandler BackgroundClicked;

        public bool CloseWhenBackgroundIsClicked
        {
            get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty);
            set => SetValue(CloseWhenBackgroundIsClickedProperty, value);
        }

        public PaddingSide SystemPaddingSides
        {
            get => (PaddingSide)GetValue(SystemPaddingSidesProperty);
            set => SetValue(SystemPaddingSidesProperty, value);
        }

        public IPopupAnimation Animation
        {
            get => (IPopupAnimation)GetValue(AnimationProperty);
            set => SetValue(AnimationProperty, value);
        }

        /// <summary>
        /// Not handled: the back button closes the popup (see Popup.SendBackPressed). A popup is
        /// not a modal page, so the page's own handling, which pops a modal, does not apply.
        /// </summary>
        protected override bool OnBackButtonPressed() => false;

        /// <summary>
        /// What the platform calls for a tap outside the content: raises BackgroundClicked and,
        /// when CloseWhenBackgroundIsClicked, removes the popup from the stack.
        /// </summary>
        public async void SendBackgroundClick()
        {
            BackgroundClicked?.Invoke(this, EventArgs.Empty);
            if (CloseWhenBackgroundIsClicked && PopupNavigation.Instance.PopupStack.Contains(this))
            {
                await PopupNavigation.Instance.RemovePageAsync(this);
            }
        }
    }
}
