/*
 * Builds the person pay period confirmation page: three translated tab labels go on the tab strip,
 * and the pending, confirmed and historical item lists share one grouped item template.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.Core.Abstractions;
using System.Collections.Generic;

namespace Loop.App.Pages.PayPeriodConfirmation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PersonPayPeriodConfirmationPage : BaseContentPage
    {
        public PersonPayPeriodConfirmationPage(ILocalizationService localizationService)
        {
            // InitializeComponent must run first, because it assigns the named XAML elements used
            // below; touching them earlier would fail.
            InitializeComponent();

            PayPeriodConfirmationTabs.TabList = new List<string>
            {
                localizationService.Translate("Pending"),
                localizationService.Translate("Confirmed"),
                localizationService.Translate("Historical")
            };

            // Every tab lists its periods by posting, each period opening its roster when tapped.
            var groupTemplate = CreateGroupedItemTemplate(CreatePayPeriodConfirmationItemTemplate(), CreateHiddenItemTemplate());
            // The same template object serves all three lists, so changing it affects every tab.
            BindableLayout.SetItemTemplate(PendingItems, groupTemplate);
            BindableLayout.SetItemTemplate(ConfirmedItems, groupTemplate);
            BindableLayout.SetItemTemplate(HistoricalItems, groupTemplate);
        }
    }
}
