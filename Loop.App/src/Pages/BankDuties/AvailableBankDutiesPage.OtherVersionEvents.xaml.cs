/*
 * Lets the view model ask the duty list to scroll to a bank duty, and hides the hours combobox
 * suggestions once a unit preference is picked. The constructor reads BindingContext right after
 * InitializeComponent, so a context assigned later is never subscribed.
 */
using Loop.App.Parameters.BankDuties;
using Loop.App.ViewModels.BankDuties.Abstraction;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Framework.XF.Controls;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvailableBankDutiesPage : BaseContentPage, IAvailableBankDutiesScrollActions
    {
        public AvailableBankDutiesPage()
        {
            InitializeComponent();
            // The as-cast gives null when the context lacks the scroll-actions interface, and
            // InitHandleEvents then subscribes nothing.
            var vm = BindingContext as IAvailableBankDutiesScrollActions;
            InitHandleEvents(ref vm);
        }


        /// <summary>
        /// IAvailableBankDutiesScrollActions declaretion
        /// </summary>
        public event EventHandler<BankDutyPresentationModel> OnScrollToElement;

        private void InitHandleEvents(ref IAvailableBankDutiesScrollActions vm)
        {
            if (vm != null)
            {
                vm.OnScrollToElement += OnScrollToElementHandle;
            }
        }

        /// <summary>
        /// MakeVisible scrolls only as far as needed to bring the duty into view.
        /// </summary>
        private void OnScrollToElementHandle(object sender, BankDutyPresentationModel e) => DutyList.ScrollTo(e, ScrollToPosition.MakeVisible);

        public void OnUnitPreferencesSelected(object sender, ComboboxLabelPresenter e)
        {
            // Null args or no selection leave the suggestions showing.
            if (e?.SelectedItem != null)
                BankDutyHoursLayout.HideComboboxSuggestions();
        }
    }
}
