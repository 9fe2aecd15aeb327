/*
 * Provides two static helpers for the confirmation page: one builds a template whose views are
 * never visible, the other binds three view properties two-way to a contract's period, contract
 * name and agreed flag.
 */
using Loop.Core.Roster.Models.PersonPayPeriodConfirmations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.PayPeriodConfirmation
{
    public partial class PersonPayPeriodConfirmationPage : BaseContentPage
    {
        private static DataTemplate CreateHiddenItemTemplate()
        {
            // Each item built from this template is an empty, hidden StackLayout.
            return new DataTemplate(() => new StackLayout { IsVisible = false });
        }

        /// <summary>
        /// Paths resolve against each target's BindingContext, so targets need a
        /// PersonPayPeriodConfirmationContract-shaped context; TwoWay pushes view edits back into
        /// it.
        /// </summary>
        private static void ApplyContractBindings(BindableObject periodTarget, BindableProperty periodProperty, BindableObject contractTarget, BindableProperty contractProperty, BindableObject agreedTarget, BindableProperty agreedProperty)
        {
            periodTarget.SetBinding(periodProperty, new Binding(nameof(PersonPayPeriodConfirmationContract.StartEndDatePeriod), BindingMode.TwoWay));
            contractTarget.SetBinding(contractProperty, new Binding(nameof(PersonPayPeriodConfirmationContract.WorkContractName), BindingMode.TwoWay));
            agreedTarget.SetBinding(agreedProperty, new Binding(nameof(PersonPayPeriodConfirmationContract.IsAgreed), BindingMode.TwoWay));
        }
    }
}
