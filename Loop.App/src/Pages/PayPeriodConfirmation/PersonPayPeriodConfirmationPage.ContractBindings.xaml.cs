/*
 * Supplies this page part with a shared hidden template and bindings to properties of
 * PersonPayPeriodConfirmationContract.
 */
namespace Loop.App.Pages.PayPeriodConfirmation
{
    using Loop.Core.Roster.Models.PersonPayPeriodConfirmations;

    using Xamarin.Forms;

    public partial class PersonPayPeriodConfirmationPage
    {
        /// <summary>
        /// One shared template; its factory builds a new invisible StackLayout each time it is
        /// applied.
        /// </summary>
        private static readonly DataTemplate HiddenTemplate = new DataTemplate(() => new StackLayout { IsVisible = false });

        /// <summary>
        /// Each read returns a new Binding, and nameof keeps the path in step with property
        /// renames.
        /// </summary>
        private static BindingBase StartEndDatePeriodBinding => new Binding(nameof(PersonPayPeriodConfirmationContract.StartEndDatePeriod));

        private static BindingBase WorkContractNameBinding => new Binding(nameof(PersonPayPeriodConfirmationContract.WorkContractName));

        private static BindingBase IsDisagreedBinding => new Binding(nameof(PersonPayPeriodConfirmationContract.IsDisagreed));

        private static BindingBase IsAgreedBinding => new Binding(nameof(PersonPayPeriodConfirmationContract.IsAgreed));
    }
}
