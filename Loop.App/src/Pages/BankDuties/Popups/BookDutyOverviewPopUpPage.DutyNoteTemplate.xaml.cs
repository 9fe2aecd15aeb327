/*
 * Builds a data template that shows each duty note as three stacked labels bound to its user,
 * creation time and text.
 */
using Loop.Core.Roster.Models.Duties;
using Xamarin.Forms;

namespace Loop.App.Pages.BankDuties.Popups
{
	public partial class BookDutyOverviewPopUpPage
	{
		private static DataTemplate CreateDutyNoteTemplate()
		{
			// The factory runs for every templated item, so each note gets its own labels and
			// binding context.
			return new DataTemplate(() =>
			{
				var displayUserLabel = new Label();
				displayUserLabel.SetBinding(Label.TextProperty, nameof(DutyNote.DisplayUser));

				var createdLabel = new Label();
				// There is no string format, so the value shows in its default text form.
				createdLabel.SetBinding(Label.TextProperty, nameof(DutyNote.Created));

				var textLabel = new Label();
				textLabel.SetBinding(Label.TextProperty, nameof(DutyNote.Text));

				return new StackLayout
				{
					Children =
					{
						displayUserLabel,
						createdLabel,
						textLabel
					}
				};
			});
		}
	}
}
