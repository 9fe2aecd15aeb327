/*
 * Builds the duty details popup from its XAML layout, stores the named views in fields, and binds
 * the page title and those views to properties of the page's binding context. The XAML must be
 * loaded before the lookups, and the lookups must finish before the bindings are applied, because
 * each binding call goes through a stored field.
 */
namespace Loop.App.Pages.Roster.Popups
{
    using Loop.App.ViewModels.Roster.Popups;

    /// <summary>
    /// Represents the implementation of the <see cref="DutyDetailsPopupPage" /> class.
    /// </summary>
    public partial class DutyDetailsPopupPage : BasePopupPage
    {
        /// <summary>
        /// Runs the load, lookup and bind steps in that fixed order.
        /// </summary>
        private void __InitComponentRuntime() {
            // Creates the view tree from XAML; without it, the name lookups below would find
            // nothing.
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(global::Loop.App.Pages.Roster.Popups.DutyDetailsPopupPage));
            MainContainer = this.FindByName<global::Xamarin.Forms.Grid>("MainContainer");
            DutyColorBoxView = this.FindByName<global::Xamarin.Forms.BoxView>("DutyColorBoxView");
            ActivityNameLabel = this.FindByName<global::Xamarin.Forms.Label>("ActivityNameLabel");
            ActivityFullNameLabel = this.FindByName<global::Xamarin.Forms.Label>("ActivityFullNameLabel");
            StartEndTimeLabel = this.FindByName<global::Xamarin.Forms.Label>("StartEndTimeLabel");
            AssignmentUnitLabel = this.FindByName<global::Xamarin.Forms.Label>("AssignmentUnitLabel");
            GradeValueLabel = this.FindByName<global::Xamarin.Forms.Label>("GradeValueLabel");
            // Called last because it uses the fields assigned above.
            ApplyBindings();
        }

        /// <summary>
        /// Binds the page and its named views to the <see cref="DutyDetailsPopupViewModel" />.
        /// </summary>
        private void ApplyBindings()
        {
            // Paths here are relative to the binding context, so the title and Duty values show
            // only once a context is assigned.
            this.SetBinding(global::Xamarin.Forms.Page.TitleProperty, nameof(DutyDetailsPopupViewModel.Title));
            ActivityNameLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, "Duty.ActivityName");
            ActivityFullNameLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, "Duty.ActivityFullName");
            StartEndTimeLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, "Duty.StartDate");
            AssignmentUnitLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, "Duty.ResourceUnit");
            GradeValueLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, "Duty.Grade");
            // Hides the grade label whenever Duty.IsGradeVisible is false; this binding works
            // alongside the label's text binding.
            GradeValueLabel.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, "Duty.IsGradeVisible");
        }
    }
}
