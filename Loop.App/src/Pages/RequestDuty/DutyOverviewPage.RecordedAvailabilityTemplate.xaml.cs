/*
 * Builds, in code, the item template for a grouped recorded-availability duty: a vertical stack
 * holding a date header, the availability view and a request button, each bound to properties of
 * the item in its BindingContext. Converters and the button style are looked up with
 * FindStaticResource, which checks the page's resources before the application's. The button's
 * command comes from the page's own BindingContext, not the item's.
 */
using Loop.App.Utilities;
using Loop.App.ViewModels.RequestDuty;
using Loop.App.Views.Roster;
using Loop.App.Views.Roster.Duties.PersonalRoster;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RequestDuty
{
    public partial class DutyOverviewPage : BaseContentPage
    {
        private DataTemplate CreateRecordedAvailabilityGroupedDutyTemplate()
        {
            // The factory runs once for each item the template realizes, so every item gets its
            // own set of views.
            return new DataTemplate(() =>
            {
                var recordedAvailabilityGroupedDuty = new StackLayout
                {
                    StyleId = "RecordedAvailabilityGroupedDuty",
                    Spacing = 0
                };

                var dateHeader = new RosterDateHeaderView();
                dateHeader.SetBinding(RosterDateHeaderView.IsTitleVisibleProperty, "IsHeaderVisible");
                dateHeader.SetBinding(VisualElement.IsVisibleProperty, "IsHeaderVisible");
                // Translated once, when the views are created, with no service provider, so this
                // text is fixed rather than bound.
                dateHeader.SubTitleSpan1 = (string)((IMarkupExtension)new TranslateExtension { Text = "Week" }).ProvideValue(null);
                dateHeader.SetBinding(RosterDateHeaderView.SubTitleSpan2Property, "SubTitle");
                dateHeader.SetBinding(RosterDateHeaderView.TitleProperty,
                    new Binding("Title", converter: (IValueConverter)FindStaticResource("LocalizedLongDateWithDayConverter")));
                recordedAvailabilityGroupedDuty.Children.Add(dateHeader);

                var recordedAvailability = new RecordedAvailabilityView();
                // The view binds against the item's RosterItem, not the whole grouped item.
                recordedAvailability.SetBinding(BindableObject.BindingContextProperty, "RosterItem");
                // Sourced from the stack itself, so visibility follows the item's RosterItem as
                // mapped by ObjectToBoolConverter.
                recordedAvailability.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("BindingContext.RosterItem",
                        converter: (IValueConverter)FindStaticResource("ObjectToBoolConverter"),
                        source: recordedAvailabilityGroupedDuty));
                recordedAvailabilityGroupedDuty.Children.Add(recordedAvailability);

                var requestDutyButton = new Button();
                // Source is the page, so the command is the page view model's shared command.
                requestDutyButton.SetBinding(Button.CommandProperty,
                    new Binding("BindingContext.RequestSelectedDutyCommand", source: this));
                // "." passes the whole grouped item as the command argument.
                requestDutyButton.SetBinding(Button.CommandParameterProperty, ".");
                requestDutyButton.SetBinding(VisualElement.IsVisibleProperty, "IsFooterVisible");
                requestDutyButton.Style = (Style)FindStaticResource("RequestDutyButton");
                recordedAvailabilityGroupedDuty.Children.Add(requestDutyButton);

                return recordedAvailabilityGroupedDuty;
            });
        }

        private object FindStaticResource(string key)
        {
            // Page-level resources take precedence over application-wide ones with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
