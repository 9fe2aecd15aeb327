/*
 * Sets up a duty card. Once the XAML tree is built, the constructor gives each bindable-layout
 * container the template or template selector that renders its items, and keeps a strike-through
 * line as wide as the activity name label. Three bindable properties let the host set separators,
 * scroll orientation and action button visibility; they default to true, vertical and true.
 */
using Loop.App.Views.Roster.Duties.PersonalRoster;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Location;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AssignedDutyView : ContentView
	{
		/// <summary>
		/// When no value is set or bound, the default of true applies.
		/// </summary>
		public static readonly BindableProperty HasLineSeparatorProperty = BindableProperty.Create("HasLineSeparator", typeof(bool), typeof(AssignedDutyView), true);

		public static readonly BindableProperty ScrollOrientationProperty = BindableProperty.Create("ScrollOrientation", typeof(ScrollOrientation), typeof(AssignedDutyView), ScrollOrientation.Vertical);

		public static readonly BindableProperty ButtonsVisibleProperty = BindableProperty.Create("ActionButtonsVisible", typeof(bool), typeof(AssignedDutyView), true);

		public AssignedDutyView()
		{
			// Must run first, because the containers and templates used below are only assigned by
			// this call.
			InitializeComponent();

			// The lists of the card take their rows from the templates built in code.
			BindableLayout.SetItemTemplate(DutyIconsContainer, DutyIconTemplate);
			// Staff items use a selector that holds four templates: supervised, supervisor,
			// supervising and plain member.
			BindableLayout.SetItemTemplateSelector(StaffContainer, new AssignedStaffSelector
			{
				AssignedStaffSupervisedDataTemplate = SupervisedStaffTemplate,
				AssignedStaffSupervisorDataTemplate = SupervisorStaffTemplate,
				AssignedStaffSupervisingDataTemplate = SupervisingStaffTemplate,
				AssignedStaffMemberDataTemplate = StaffMemberTemplate
			});
			// A DataTemplate built from a factory method calls it for every item, so each overtime
			// entry gets a view of its own.
			BindableLayout.SetItemTemplate(OvertimeContainer, new DataTemplate(CreateOvertimeView));
			BindableLayout.SetItemTemplate(AllowancesContainer, CreateAllowanceTemplate());
			BindableLayout.SetItemTemplate(IconKeysContainer, CreateIconKeyTemplate());
			BindableLayout.SetItemTemplate(ActivityNotesContainer, CreateDutyNoteTemplate());
			// Each time the label is resized, its width is copied to the strike line, so a longer
			// name gets a longer strike.
			ActivityFullNameLabel.SizeChanged += (sender, args) => ActivityFullNameStrike.WidthRequest = ActivityFullNameLabel.Width;
		}

		/// <summary>
		/// Reads and writes go through the bindable property, so bindings, styles and code all see
		/// the same value.
		/// </summary>
		public bool HasLineSeparator
		{
			get => (bool)GetValue(HasLineSeparatorProperty);
			set => SetValue(HasLineSeparatorProperty, value);
		}

		public ScrollOrientation ScrollOrientation
		{
			get => (ScrollOrientation)GetValue(ScrollOrientationProperty);
			set => SetValue(ScrollOrientationProperty, value);
		}

		public bool ActionButtonsVisible
		{
			get => (bool)GetValue(ButtonsVisibleProperty);
			set => SetValue(ButtonsVisibleProperty, value);
		}
	}
}
