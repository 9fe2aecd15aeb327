using FFImageLoading.Forms;
using Loop.App.Pages;
using Loop.App.Views.Users;
using Xamarin.Forms;

namespace Loop.App.Views.Swaps.SwapPotentialCandidates
{
	/// <summary>
	/// A candidate for a swap (a PotentialCandidatePerson): photo or initials, name and grade, and
	/// the candidate's duties of the week in the columns of their days. A tap on a duty picks it
	/// for the swap through the page's SelectCandidateCommand.
	/// </summary>
	public partial class SwapCandidateView
	{
		private SwapCandidateView SwapCandidateViewControl;
		private CachedImage Avatar;
		private UserInitialsView UserInitials;
		private Label NameLabel;
		private Label TitleLabel;
		private ColumnDefinition FirstColumn;

		public SwapCandidateView()
		{
			InitializeComponent();

			Avatar.SetBinding(IsVisibleProperty, "HasPhoto");
			UserInitials.SetBinding(UserInitialsView.FullNameProperty, "Name");
			UserInitials.SetBinding(IsVisibleProperty, new Binding("HasPhoto", converter: (IValueConverter)FindStaticResource("InverseBoolConverter")));
			NameLabel.SetBinding(Label.TextProperty, "Name");
			TitleLabel.SetBinding(Label.TextProperty, "Grade");
		}

		/// <summary>
		/// One duty of the candidate (a PotentialSwapCandidate): its shift's short name.
		/// </summary>
		private class DayDutiesTemplateLoader
		{
			internal SwapCandidateView root;
			internal object[] parentValues;

			internal object LoadDataTemplate()
			{
				var shift = new Label
				{
					FontSize = 12,
					HorizontalTextAlignment = TextAlignment.Center,
					TextColor = Color.White
				};
				shift.SetBinding(Label.TextProperty, "CandidateOriginalDutyAssignmentShiftShortName");

				var frame = new Frame
				{
					Padding = new Thickness(2),
					CornerRadius = 5,
					HasShadow = false,
					BackgroundColor = (Color)root.FindStaticResource("NormalDayDuty"),
					Content = shift
				};
				var tap = new TapGestureRecognizer();
				tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectCandidateCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(BaseContentPage))));
				tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
				frame.GestureRecognizers.Add(tap);
				return frame;
			}
		}

		private sealed class MondayDutiesTemplateLoader : DayDutiesTemplateLoader { }
		private sealed class TuesdayDutiesTemplateLoader : DayDutiesTemplateLoader { }
		private sealed class WednesdayDutiesTemplateLoader : DayDutiesTemplateLoader { }
		private sealed class ThursdayDutiesTemplateLoader : DayDutiesTemplateLoader { }
		private sealed class FridayDutiesTemplateLoader : DayDutiesTemplateLoader { }
		private sealed class SaturdayDutiesTemplateLoader : DayDutiesTemplateLoader { }
		private sealed class SundayDutiesTemplateLoader : DayDutiesTemplateLoader { }
	}
}
