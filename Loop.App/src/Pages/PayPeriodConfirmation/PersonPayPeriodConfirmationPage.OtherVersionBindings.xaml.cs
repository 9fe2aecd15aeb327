/*
 * Static factories for bindings and an item template used by this page. Each binding names a
 * property of PersonPayPeriodConfirmationContract and resolves against the BindingContext of the
 * element it is set on.
 */
using Loop.App.Components;
using Loop.App.Services;
using Loop.App.ViewModels;
using Loop.App.ViewModels.Card;
using Loop.App.ViewModels.Confirmation;
using Loop.App.ViewModels.Permission;
using Loop.Core.Roster.Models.PersonPayPeriodConfirmations;
using Rg.Plugins.Popup.Services;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.PayPeriodConfirmation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PersonPayPeriodConfirmationPage : BaseContentPage
    {
        private static Binding CreateStartEndDatePeriodBinding()
        {
            // nameof ties the path to the contract property, so renaming that property breaks the
            // build instead of leaving the binding silently empty.
            return new Binding(nameof(PersonPayPeriodConfirmationContract.StartEndDatePeriod));
        }

        private static Binding CreateWorkContractNameBinding()
        {
            return new Binding(nameof(PersonPayPeriodConfirmationContract.WorkContractName));
        }

        private static Binding CreateIsDisagreedBinding()
        {
            return new Binding(nameof(PersonPayPeriodConfirmationContract.IsDisagreed));
        }

        private static DataTemplate CreateHiddenItemTemplate()
        {
            // The factory runs once per item, so every item gets its own invisible StackLayout,
            // which takes no layout space.
            return new DataTemplate(() => new StackLayout { IsVisible = false });
        }
    }
}
