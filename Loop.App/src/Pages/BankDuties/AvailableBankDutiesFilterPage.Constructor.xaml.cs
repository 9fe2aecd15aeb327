/*
 * Wires the bank duty filter page's controls to its view model in code. A search bar and two
 * labels bind their text to paths under BankDutyFilterSettings, and three tap areas get
 * recognizers whose commands are bound by name. These bindings resolve only once the page's
 * BindingContext exposes those members.
 */
using Loop.App.ViewModels.BankDuties;
using Loop.Core.Roster.Models.BankDuties;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvailableBankDutiesFilterPage : BaseContentPage
    {
        public AvailableBankDutiesFilterPage()
        {            
            // Must run first, because it creates the named elements that the lines below use.
            this.InitializeComponent();

            // On iOS, shows the page as a sheet when it is pushed modally.
            this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetModalPresentationStyle(UIModalPresentationStyle.PageSheet);

            GradeSearchBar.SetBinding(Xamarin.Forms.SearchBar.TextProperty, "BankDutyFilterSettings.ShiftGrade.SearchQuery");

            GradeTap.GestureRecognizers.Add(CreateFilterSettingTap(BankDutyFilterSettingType.GradeType));

            GradeText.SetBinding(Label.TextProperty, "BankDutyFilterSettings.GradeType.Title");

            BlockDutyTap.GestureRecognizers.Add(CreateFilterSettingTap(BankDutyFilterSettingType.BlockDuties));

            BlockDutyText.SetBinding(Label.TextProperty, "BankDutyFilterSettings.BlockDuties.Title");

            var clearTap = new TapGestureRecognizer();
            clearTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(AvailableBankDutiesFilterViewModel.ClearFilterCommand));
            ClearTap.GestureRecognizers.Add(clearTap);
        }

        private static TapGestureRecognizer CreateFilterSettingTap(BankDutyFilterSettingType settingType)
        {
            // The parameter is fixed rather than bound, so one shared command learns whether the
            // grade row or the block duty row was tapped.
            var tap = new TapGestureRecognizer { CommandParameter = settingType };
            tap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(AvailableBankDutiesFilterViewModel.FilterSettingSelectedCommand));
            return tap;
        }

    }
}
