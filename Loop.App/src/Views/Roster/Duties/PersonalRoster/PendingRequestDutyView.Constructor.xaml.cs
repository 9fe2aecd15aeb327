using System;
using Loop.App.Converters;
using Xamarin.Forms;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    /// <summary>
    /// The card of a duty the person asked for: its header, and when opened its details with the
    /// remove request button.
    /// </summary>
    public partial class PendingRequestDutyView : ContentView
	{
		public static readonly BindableProperty HasLineSeparatorProperty = BindableProperty.Create(nameof(HasLineSeparator), typeof(bool), typeof(PendingRequestDutyView), true);

		private PendingRequestDutyView PendingRequestDutyViewControl;
		private BoxView DutyColorBoxView;
		private Label ActivityNameLabel;
		private StackLayout DutyIconsContainer;
		private BoxView ActivityFullNameStrike;
		private Label ActivityFullNameLabel;
		private Label StartEndTimeLabel;
		private StackLayout LocationStack;
		private Label LocationName;
		private Label SiteName;

		public PendingRequestDutyView ()
		{
			// Builds the card, so it must run before any child label is touched.
			InitializeComponent ();

			// The details read their styles and converters from the card's resources.
			Resources.MergedDictionaries.Add(Content.Resources);

			ActivityNameLabel.SetBinding(Label.TextProperty, "ActivityName");
			ActivityFullNameLabel.SetBinding(Label.TextProperty, "ActivityFullName");
			DutyColorBoxView.SetBinding(BoxView.ColorProperty, new Binding(".", converter: new DutyBackgroundColorConverter()));
        }

        public event EventHandler DeleteDutyClicked;

		public bool HasLineSeparator
		{
			get => (bool)GetValue(HasLineSeparatorProperty);
			set => SetValue(HasLineSeparatorProperty, value);
		}

		private void ActivityFullNameLabel_SizeChanged(object sender, EventArgs e)
		{
			ActivityFullNameStrike.WidthRequest = ActivityFullNameLabel.Width;
		}

		private object LoadIconKeyItem() => AssignedDutyView.CreateIconKeyTemplate(FindResource).CreateContent();

		private object LoadNoteItem() => AssignedDutyView.CreateDutyNoteTemplate().CreateContent();

		private sealed class DutyIconDataTemplate
		{
			internal object[] parentValues;
			internal PendingRequestDutyView root;

			internal object LoadDataTemplate() => AssignedDutyView.CreateDutyIconTemplate((IValueConverter)root.FindResource("DutyIconStyleConverter")).CreateContent();
		}

		private sealed class ExpandedContentDataTemplate
		{
			internal object[] parentValues;
			internal PendingRequestDutyView root;

			internal object LoadDataTemplate() => root.LoadPendingRequestDetails();
		}
	}
}
