using Loop.App.Converters;
using Loop.Core.Roster.Models.Personal;
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NonEffectiveDutyView : ContentView
    {
        /// <summary>
        /// The one-pixel separator below the row binds its visibility to this property through the
        /// Self reference.
        /// </summary>
        public bool HasLineSeparator { get; set; }

        public static readonly BindableProperty HasLineSeparatorProperty = BindableProperty.Create(nameof(HasLineSeparator), typeof(bool), typeof(NonEffectiveDutyView), defaultValue: true, defaultBindingMode: BindingMode.OneWay);
    }
}
