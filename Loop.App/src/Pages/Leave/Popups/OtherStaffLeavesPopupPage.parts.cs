using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Loop.App.Pages.Leave.Popups
{
	/// <summary>
	/// Colleagues' annual leave: the weeks with the share of the team on leave, and who is on leave
	/// in the week picked.
	/// </summary>
	public partial class OtherStaffLeavesPopupPage
	{
		private OtherStaffLeavesPopupPage Self;

		public OtherStaffLeavesPopupPage()
		{
			InitializeComponent();

			var nameScope = new NameScope();
			NameScope.SetNameScope(this, nameScope);
			((INameScope)nameScope).RegisterName(nameof(Self), this);
		}

		/// <summary>
		/// A week: its share of the team on leave and its date; a tap picks it.
		/// </summary>
		private object LoadLeaveSummaryTemplate() => new LeaveSummaryTemplate { parentValues = new object[] { this } }.LoadDataTemplate();

		/// <summary>
		/// A colleague on leave in the week: name, grade and the days.
		/// </summary>
		private object LoadOtherStaffLeaveViewTemplate()
		{
			var name = new Label { Style = (Style)LookupResource("ValueLabel") };
			name.SetBinding(Label.TextProperty, "Name");
			var grade = new Label { FontSize = 12 };
			grade.SetBinding(Label.TextProperty, "Grade");
			grade.SetBinding(IsVisibleProperty, "IsGradeVisible");
			var dates = new Label { FontSize = 12 };
			dates.SetBinding(Label.TextProperty, "DatesRange");
			return new StackLayout { Padding = new Thickness(15, 8), Spacing = 2, Children = { name, grade, dates } };
		}

		private sealed partial class LeaveSummaryTemplate
		{
			internal object[] parentValues;
		}
	}
}
