/*
 * Binds the duty overview page to the given view model and gives GroupedDutiesLayout a selector
 * that picks a day's template by its kind of duty, handing the page to the nested templates
 * through parentValues.
 */
using Loop.App.ViewModels.RequestDuty;
using Loop.App.Views.Roster.Duties.PersonalRoster;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RequestDuty
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DutyOverviewPage : BaseContentPage
    {
        public DutyOverviewPage(DutyOverviewViewModel viewModel)
        {
            // This must run first so that GroupedDutiesLayout exists before the selector is set on
            // it.
            InitializeComponent();
            BindingContext = viewModel;

            // A day of the roster shows its item with the day's header and, where the day can
            // take a request, the request button.
            var assigned = LoadDataTemplate();
            // Assigned and cloud-staff assigned duties share one template, while the non-effective
            // and pending factories build a new nested template each time content is created.
            BindableLayout.SetItemTemplateSelector(GroupedDutiesLayout, new PersonalRosterDutyDataTemplateSelector
            {
                AssignedDutyDataTemplate = assigned,
                CloudStaffAssignedDutyDataTemplate = assigned,
                NonEffectiveDataTemplate = new DataTemplate(() => new NonEffectiveGroupedDutyTemplate { parentValues = new object[] { this } }.LoadDataTemplate()),
                PendingRequestDataTemplate = new DataTemplate(() => new PendingRequestGroupedDutyTemplate { parentValues = new object[] { this } }.LoadDataTemplate()),
                RecordedAvailabilityDataTemplate = CreateRecordedAvailabilityGroupedDutyTemplate()
            });
        }

        private sealed partial class NonEffectiveGroupedDutyTemplate
        {
            /// <summary>
            /// Holds one element, the owning page, which is set by the constructor's factory.
            /// </summary>
            internal object[] parentValues;
        }

        private sealed partial class PendingRequestGroupedDutyTemplate
        {
            /// <summary>
            /// Holds one element, the owning page, as for the non-effective template.
            /// </summary>
            internal object[] parentValues;
        }
    }
}
