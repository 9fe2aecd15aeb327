/*
 * Code-behind for the timeline page, which loads its lazy timeline view only after the view model
 * signals that it is initialized. When the binding context becomes a TimelineViewModel, the page
 * hands it its callback, and disposing the view is left to Destroy.
 */
using Loop.App.Controls.TabBadge;
using Loop.App.Pages.HomeMenu.Timeline;
using Loop.App.ViewModels.Home;
using Loop.Framework.Core.Navigation;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimelinePage : IDestructible
    {
        public TimelinePage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            TabBadge.SetBadgeColor(this, Color.FromHex("#E35A5A"));
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Other binding contexts get no callback, so the lazy view is not loaded through this
            // path.
            if (BindingContext is TimelineViewModel viewModel)
            {
                viewModel.OnInitialized = OnInitialized;
            }
        }

        private async void OnInitialized()
        {
            // Skips loading when the view is already loaded.
            if (!TimelineLazyView.IsLoaded)
            {
                // Loading touches the UI, so it runs on the main thread whatever thread raises the
                // callback.
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await TimelineLazyView.LoadViewAsync();
                });
            }
        }

        public void Destroy()
        {
            TimelineLazyView.Dispose();
        }
    }
}
