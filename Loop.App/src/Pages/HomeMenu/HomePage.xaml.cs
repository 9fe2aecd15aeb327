using Loop.App.Controls.TabBadge;
using Loop.App.Services.Notifications;
using Loop.App.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AndroidSpecific = Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace Loop.App.Pages.HomeMenu
{
    /// <summary>
    /// The signed-in home: timeline, roster, menu, messages and notifications as tabs at the
    /// bottom. The messages and notifications tabs show their unread counts as badges, which the
    /// notification badge service sends.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : TabbedPage
    {
        public HomePage()
        {
            InitializeComponent();

            AndroidSpecific.TabbedPage.SetToolbarPlacement(this, AndroidSpecific.ToolbarPlacement.Bottom);
            AndroidSpecific.TabbedPage.SetIsSwipePagingEnabled(this, false);

            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                NavigationPage.SetHasNavigationBar(this, false);
            }

            MessagingCenter.Subscribe<INotificationBadgeService, int>(this, Constants.NotificationsUpdateBadge,
                (_, count) => MainThread.BeginInvokeOnMainThread(() => TabBadge.SetBadgeText(NotificationsTab, BadgeText(count))));
            MessagingCenter.Subscribe<INotificationBadgeService, int>(this, Constants.MessagesUpdateBadge,
                (_, count) => MainThread.BeginInvokeOnMainThread(() => TabBadge.SetBadgeText(MessagesTab, BadgeText(count))));
        }

        private static string BadgeText(int count) => count > 0 ? count.ToString() : string.Empty;
    }
}
