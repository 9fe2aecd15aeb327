/*
 * Code-behind for a popup page that loads its XAML, uses ActionSheetPopupAnimation as its popup
 * animation and, through the second constructor, binds to a given view model.
 */
using System.Diagnostics.CodeAnalysis;
using Loop.App.Animations;
using Loop.App.ViewModels.Roster.Popups;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Roster.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [SuppressMessage("Maintainability", "CA1062:Validate arguments of public methods", Justification = "We don't care.")]
    [SuppressMessage("Reliability", "CA2007:Consider calling ConfigureAwait on the awaited task", Justification = "We don't care.")]
    public partial class DutyDetailsPopupPage : BasePopupPage
    {
        public DutyDetailsPopupPage ()
        {
            InitializeComponent();

            // This constructor assigns no BindingContext, so the XAML bindings have no view model
            // unless a caller sets one.
            SetValue(AnimationProperty, new ActionSheetPopupAnimation());
            
        }

        public DutyDetailsPopupPage (DutyDetailsPopupViewModel viewModel)
        {
            InitializeComponent();
            
            SetValue(AnimationProperty, new ActionSheetPopupAnimation());
            // Set after InitializeComponent, so the controls built from the XAML already exist
            // when their bindings resolve against the view model.
            BindingContext = viewModel;
        }
    }
}
