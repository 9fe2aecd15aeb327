/*
 * Code-behind for a compiled XAML page that only loads its markup.
 */
using Loop.App.ViewModels.BankDuties;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties.UnitPreferences;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class UnitPreferencesFilterPage : BaseContentPage
{
    public UnitPreferencesFilterPage()
    {
        // Builds the controls declared in the paired XAML; named elements stay null until this
        // runs.
        InitializeComponent();
    }
}
