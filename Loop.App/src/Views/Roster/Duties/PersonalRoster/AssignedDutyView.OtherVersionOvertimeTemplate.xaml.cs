/*
 * Builds a Xamarin.Forms DataTemplate that shows an overtime item as five stacked labels, each
 * bound by property name to that item's overtime fields.
 */
using Loop.App.Managers;
using Loop.App.Services;
using Loop.App.Utils;
using Loop.Core.Common.Model;
using Loop.Core.Common.Services;
using Loop.Core.Roster.Common.Services;
using Loop.Core.Roster.Models.Common;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssignedDutyView : ContentView
    {
        private static DataTemplate CreateOvertimeTemplate()
        {
            // The factory runs each time the template is instantiated, so every item gets its own
            // new labels rather than sharing them.
            return new DataTemplate(() =>
            {
                var applicabilityLabel = new Label();
                // nameof yields only the property name, so the path resolves against whatever
                // object becomes the BindingContext; a renamed property breaks the call at compile
                // time.
                applicabilityLabel.SetBinding(Label.TextProperty, nameof(OvertimeModel.ApplicabilityType));

                var rateLabel = new Label();
                rateLabel.SetBinding(Label.TextProperty, nameof(OvertimeModel.Rate));

                var durationLabel = new Label();
                durationLabel.SetBinding(Label.TextProperty, nameof(OvertimeModel.DurationString));

                var reasonLabel = new Label();
                reasonLabel.SetBinding(Label.TextProperty, nameof(OvertimeModel.ReasonName));

                var descriptionLabel = new Label();
                descriptionLabel.SetBinding(Label.TextProperty, nameof(OvertimeModel.Description));

                // Children appear top to bottom in this order, since a StackLayout stacks
                // vertically unless told otherwise.
                return new StackLayout
                {
                    Children =
                    {
                        applicabilityLabel,
                        rateLabel,
                        durationLabel,
                        reasonLabel,
                        descriptionLabel
                    }
                };
            });
        }
    }
}
