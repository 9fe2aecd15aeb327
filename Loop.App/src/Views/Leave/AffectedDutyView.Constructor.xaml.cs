/*
 * Builds the card for one duty affected by a leave request, binding its controls to properties of
 * whatever object is set as the binding context. The constructor first loads the XAML-declared
 * controls and then attaches every binding. Duty icons repeat through a bindable layout whose
 * items come from CreateDutyIconLabel. A strike-through box over the activity name shows for
 * user-cancelled duties and is kept as wide as that name. A nested loader assembles the expanded
 * details from rows and templates supplied by the root view.
 */
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Location;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.Core.Roster.Models.Duties;

namespace Loop.App.Views.Leave
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AffectedDutyView : ContentView
	{
		/// <summary>
		/// Defaults to true, so a separator is requested unless a caller sets false; the binding
		/// mode is one-way.
		/// </summary>
		public static readonly BindableProperty HasLineSeparatorProperty = BindableProperty.Create("HasLineSeparator",
			typeof(bool), typeof(AffectedDutyView), true, BindingMode.OneWay, null, null, null, null);

		public AffectedDutyView()
		{
			// Must run before the bindings below, which dereference fields that are only assigned
			// here.
			InitializeComponent();

			ActivityFullNameStrike.SetBinding(IsVisibleProperty, "IsCancelledByUser");

			DutyIconsContainer.SetBinding(BindableLayout.ItemsSourceProperty, "DutyIcons");
			DutyIconsContainer.SetBinding(IsVisibleProperty, "HasDutyIcons");
			BindableLayout.SetItemTemplate(DutyIconsContainer, new DataTemplate(CreateDutyIconLabel));

			// For example, StartTime "09:00" and EndTime "17:00" display as "09:00 - 17:00".
			StartEndTimeLabel.SetBinding(Label.TextProperty, new MultiBinding
			{
				Bindings =
				{
					new Binding("StartTime"),
					new Binding("EndTime")
				},
				StringFormat = "{0} - {1}"
			});

			LocationStack.SetBinding(IsVisibleProperty, "HasLocation");
			// Dotted paths read through the nested RosterLocationDetails object of the bound item.
			LocationName.SetBinding(Label.TextProperty, "RosterLocationDetails.LocationName");
			SiteName.SetBinding(IsVisibleProperty, "RosterLocationDetails.HasSite");
			SiteName.SetBinding(Label.TextProperty, "RosterLocationDetails.Site");

			ExtraInformation1Label.SetBinding(IsVisibleProperty, "HasBankBookingReference");
			ExtraInformation1Label.SetBinding(Label.TextProperty, "RefNumber");

			ExtraInformationDutyCostLabel.SetBinding(IsVisibleProperty, "HasTotalDutyCost");
		}

		private AffectedDutyView AffectedDutyViewControl;
		private BoxView DutyColorUserBoxView;
		private BoxView DutyColorBoxView;
		private Label ActivityNameLabel;
		private StackLayout DutyIconsContainer;
		private BoxView ActivityFullNameStrike;
		private Label ActivityFullNameLabel;
		private Label StartEndTimeLabel;
		private StackLayout LocationStack;
		private Label LocationName;
		private Label SiteName;
		private Label ExtraInformation1Label;
		private Label ExtraInformationDutyCostLabel;

		public bool HasLineSeparator
		{
			get => (bool)GetValue(HasLineSeparatorProperty);
			set => SetValue(HasLineSeparatorProperty, value);
		}

		/// <summary>
		/// Keeps the strike box matching the label's rendered width, so the line spans the whole
		/// name as it resizes.
		/// </summary>
		private void ActivityFullNameLabel_SizeChanged(object sender, System.EventArgs e)
		{
			ActivityFullNameStrike.WidthRequest = ActivityFullNameLabel.Width;
		}

		private sealed class DutyIconTemplateLoader
		{
			internal object[] parentValues;
			internal AffectedDutyView root;

			/// <summary>
			/// Each call returns a new label, giving every icon item its own instance.
			/// </summary>
			internal object LoadDataTemplate() => CreateDutyIconLabel();
		}

		/// <summary>
		/// The duty's details when it is opened: work and rest time, unit, allowances and notes.
		/// </summary>
		private sealed class ExpandedContentTemplateLoader
		{
			internal object[] parentValues;
			internal AffectedDutyView root;

			/// <summary>
			/// Every row and item template comes from root, so root must be set before this runs or
			/// the call throws a null reference exception.
			/// </summary>
			internal object LoadDataTemplate()
			{
				var details = new StackLayout { Padding = new Thickness(15), Spacing = 5 };
				details.Children.Add(root.CreateAllowanceRow("WorkTime", "WorkTime"));
				details.Children.Add(root.CreateAllowanceRow("RestTime", "RestTime"));
				details.Children.Add(root.CreateAllowanceRow("WorkUnit", "OwningUnitShortName"));

				var allowances = new StackLayout();
				allowances.SetBinding(BindableLayout.ItemsSourceProperty, "Allowances");
				allowances.SetBinding(IsVisibleProperty, "HasAllowances");
				BindableLayout.SetItemTemplate(allowances, root.CreateAllowanceTemplate());
				details.Children.Add(allowances);

				var notes = new StackLayout();
				notes.SetBinding(BindableLayout.ItemsSourceProperty, "Notes");
				notes.SetBinding(IsVisibleProperty, "HasNotes");
				BindableLayout.SetItemTemplate(notes, root.CreateDutyNoteTemplate());
				details.Children.Add(notes);
				return details;
			}
		}

		private static object CreateDutyIconLabel()
		{
			var label = new Label();
			// A dynamic resource lookup lets the label's style follow later changes to the
			// "DutyIconStyle" resource.
			label.SetDynamicResource(StyleProperty, "DutyIconStyle");
			label.SetBinding(Label.TextProperty, "Icon");
			return label;
		}
	}
}
