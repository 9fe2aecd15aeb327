using System;
using System.Threading;
using System.Threading.Tasks;

using Loop.App.Services;
using Loop.App.ViewModels.BankDuties.Abstraction;

using Polly;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties
{
    /// <summary>
    /// Displays the page which presents duties available for banking.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvailableBankDutiesPage : BaseContentPage, IAvailableBankDutiesScrollActions
    {
        #region Methods

        public Task ScrollToBankDutyAsync(BankDutyRowItem bankDutyRowItem)
        {
            // A null row is rejected at once rather than retried.
            if (bankDutyRowItem == null)
            {
                throw new ArgumentNullException(nameof(bankDutyRowItem));
            }

            // The page's binding context must be its view model (the row's is its duty); any other
            // context falls through to the exception at the end.
            if (BindingContext is AvailableBankDutiesViewModel availableBankDutiesViewModel)
            {
                // Up to 5 retries, 100 ms apart, on NullReferenceException only, so up to six
                // attempts in all; the parent week or its binding context may not be set yet when
                // this is first called.
                return Policy
                        .Handle<NullReferenceException>()
                        .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromMilliseconds(100))
                        .ExecuteAsync(_ =>
                            {
                                // If any binding expressions are invalid then the binding context will not be available until a bit later.
                                bankDutyRowItem.FinishedFirstAppearing = true;

                                if (bankDutyRowItem.ParentWeek.BindingContext is BankDutyWeek bankDutyWeek)
                                {
                                    // The scroll is queued only after the week has been set to
                                    // match the duty, so the row is expanded and laid out before
                                    // ScrollTo runs.
                                    return availableBankDutiesViewModel.SetWeekToMatchDutyAsync(bankDutyWeek, bankDutyRowItem.BindingContext as BankDuty)
                                        .ContinueOnAnyContextNoValue(
                                            continueAction: () => MainThread.BeginInvokeOnMainThread(() =>
                                                {
                                                    // The method internal flags for whether the dates section is expanded and whether the bank
                                                    // duty's week is expanded are updated in the artificial MainThread context. As we
                                                    // subsequently are trying to scroll to bring the bank duty row into view, we clearly must
                                                    // also be running this code in the actual MainThread context.

                                                    bankDutiesView
                                                        .ScrollTo(
                                                            bankDutyRowItem,
                                                            ScrollToPosition.Center,
                                                            true);
                                                }));
                                }
                                else
                                {
                                    // Thrown as NullReferenceException so the retry policy above
                                    // catches it and tries again; after the last retry it reaches
                                    // the caller through the returned task.
                                    throw new NullReferenceException("The parent week of duty should not be null");
                                }
                            },
                            CancellationToken.None);
            }

            // Reached when the page is not bound to an AvailableBankDutiesViewModel, and thrown
            // synchronously rather than through the returned task.
            throw new ArgumentNullException(nameof(AvailableBankDutiesViewModel));
        }

        #endregion
    }
}
