namespace Loop.App.Views.BankDuties
{
    using Loop.App.Views.Shifts;
    using Loop.Core.Roster.Models.BankDuties;
    using Loop.Core.Roster.Models.Location;
    using Xamarin.CommunityToolkit.Converters;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Bank Duty View
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BankDutyView : ContentView
    {
    }
}
