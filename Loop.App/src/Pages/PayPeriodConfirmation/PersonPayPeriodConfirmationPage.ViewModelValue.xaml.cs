/*
 * Hands back the given confirmation view model, typed as a plain object, for the partial page
 * class.
 */
using Loop.Presentation.PayPeriodConfirmation;
using System;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.PayPeriodConfirmation
{
    public partial class PersonPayPeriodConfirmationPage : BaseContentPage
    {
        private static Object GetViewModelValue(PersonPayPeriodConfirmationViewModel viewModel)
        {
            // No conversion is applied; the argument is only returned under the Object type.
            return viewModel;
        }
    }
}
