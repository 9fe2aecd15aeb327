/*
 * Builds an onboarding carousel of four translated feature cards for calendar, messages, groups
 * and push notifications. It shows a redirection button only while the push-notifications card is
 * current. The item-changed handler finds that card by comparing translated titles.
 */
using Loop.App.ViewModels.AccountAssociation;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Common;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.AccountAssociation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnboardingPage : BaseContentPage
    {
        /// <summary>
        /// Used both to build the card text and, in the handler, to recognize the last card, so
        /// both lookups must return the same string for the match to succeed.
        /// </summary>
        private readonly ILocalizationService _localizationService;
        #region Constructor

        public OnboardingPage(ILocalizationService localizationService)
        {
            InitializeComponent();
            _localizationService = localizationService;
            // Runs after InitializeComponent, because FillCarousel assigns to the named Carousel
            // element that the XAML load creates.
            FillCarousel();
        }

        #endregion

        private void FillCarousel()
        {
            var tempList = new ObservableRangeCollection<Models.Onboarding.IntroCarouselItem>()
            {
                new Models.Onboarding.IntroCarouselItem
                {
                    IconSource = "calendar_clock_purple.png",
                    Title = _localizationService.Translate("Calendar"),
                    Description = _localizationService.Translate("CalendarDescription")
                },
                new Models.Onboarding.IntroCarouselItem
                {
                    IconSource = "messages.png",
                    Title = _localizationService.Translate("Messages"),
                    Description = _localizationService.Translate("MessagesDescription")
                },
                new Models.Onboarding.IntroCarouselItem
                {
                    IconSource = "groups_pages.png",
                    Title = _localizationService.Translate("Groups"),
                    Description = _localizationService.Translate("GroupsDescription")
                },
                new Models.Onboarding.IntroCarouselItem
                {
                    IconSource = "notifications.png",
                    Title = _localizationService.Translate("PushNotifications"),
                    Description = _localizationService.Translate("PushNotificationsDescription")
                }
            };

            // The carousel receives a plain List copy, so it does not observe later changes to
            // tempList.
            var result = new List<Models.Onboarding.IntroCarouselItem>(tempList);
            Carousel.ItemsSource = result;
        }

        private void CarouselView_ItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            // For example, on the fourth card the title equals Translate("PushNotifications"), so
            // the button appears; on any of the first three cards it is hidden and disabled.
            if (((Models.Onboarding.IntroCarouselItem)e.CurrentItem).Title == _localizationService.Translate("PushNotifications"))
            {
                RedirectionButton.IsEnabled = true;
                RedirectionButton.IsVisible = true;
            }
            else
            {
                RedirectionButton.IsEnabled = false;
                RedirectionButton.IsVisible = false;
            }
        }
    }
}
