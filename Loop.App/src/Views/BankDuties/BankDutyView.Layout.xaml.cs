namespace Loop.App.Views.BankDuties
{
    using Loop.Core.Roster.Models.BankDuties;
    using Loop.Core.Roster.Models.Location;
    using Xamarin.CommunityToolkit.Converters;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Bank Duty View
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BankDutyView : ContentView
    {
        /// <summary>
        /// One open duty, bound to a BankDuty: shift and unit, times, work and rest time, grade,
        /// location, block and notes. Each optional line shows only when the duty has it.
        /// </summary>
        public BankDutyView()
        {
            // Every path below binds against the inherited BindingContext, which is expected to be
            // a BankDuty.
            var layout = new StackLayout { Padding = new Thickness(15, 10), Spacing = 2 };
            layout.SetDynamicResource(BackgroundColorProperty, "WhiteColor");

            // This line has no flag path, so it always shows, as "shift, unit".
            layout.Children.Add(Line("BoldLabelStyle", $"{nameof(BankDuty.ShiftShortName)}", null, $"{nameof(BankDuty.OwningUnit)}"));
            layout.Children.Add(Line("RegularLabelStyle", nameof(BankDuty.StartEndTime)));
            layout.Children.Add(Line("RegularLabelStyle", nameof(BankDuty.WorkTime), nameof(BankDuty.HasWorkTime)));
            layout.Children.Add(Line("RegularLabelStyle", nameof(BankDuty.RestTime), nameof(BankDuty.HasRestTime)));
            layout.Children.Add(Line("RegularLabelStyle", nameof(BankDuty.GradeLongName), nameof(BankDuty.DisplayGradeLongName)));
            layout.Children.Add(Line("RegularLabelStyle", nameof(BankDuty.GradeTypeName), nameof(BankDuty.DisplayGradeTypeName)));
            layout.Children.Add(Line("RegularLabelStyle", nameof(BankDuty.GradeTypeCategoryName), nameof(BankDuty.DisplayGradeTypeCategoryName)));
            layout.Children.Add(Line("RegularLabelStyle", nameof(BankDuty.Speciality), nameof(BankDuty.HasSpeciality)));
            layout.Children.Add(Line("RegularLabelStyle", nameof(BankDuty.UnitSite), nameof(BankDuty.HasSite)));
            // The location name and the first address line share one flag, so they show or hide
            // together.
            layout.Children.Add(Line("RegularLabelStyle", $"{nameof(BankDuty.RosterLocationDetails)}.{nameof(LocationDetails.LocationName)}", nameof(BankDuty.CanViewLocationAddressLines)));
            layout.Children.Add(Line("RegularLabelStyle", $"{nameof(BankDuty.RosterLocationDetails)}.{nameof(LocationDetails.AddressLine1)}", nameof(BankDuty.CanViewLocationAddressLines)));
            layout.Children.Add(Line("RegularLabelStyle", nameof(BankDuty.BlockReferenceNumber), nameof(BankDuty.IsBlockDuty)));
            // The request ID shows only for duties where IsCloudStaffDuty is true.
            layout.Children.Add(Line("RegularLabelStyle", nameof(BankDuty.RequestID), nameof(BankDuty.IsCloudStaffDuty)));

            var notes = new StackLayout { Spacing = 5 };
            // One child per note comes from the item template. The block is hidden as a whole by
            // HasDutyNote, not by an empty Notes list.
            notes.SetBinding(BindableLayout.ItemsSourceProperty, nameof(BankDuty.Notes));
            notes.SetBinding(IsVisibleProperty, nameof(BankDuty.HasDutyNote));
            BindableLayout.SetItemTemplate(notes, CreateDutyNoteTemplate());
            layout.Children.Add(notes);

            Content = layout;
        }

        /// <summary>
        /// A label showing the path (and a second path after a comma), shown while the flag path,
        /// if given, is true.
        /// </summary>
        private static Label Line(string style, string path, string isVisiblePath = null, string secondPath = null)
        {
            var label = new Label();
            label.SetDynamicResource(StyleProperty, style);
            // A single path binds Text directly. A second path needs a FormattedString so both
            // values share one label.
            if (secondPath == null)
            {
                label.SetBinding(Label.TextProperty, path);
            }
            else
            {
                var text = new FormattedString();
                var first = new Span();
                first.SetBinding(Span.TextProperty, path);
                var second = new Span();
                second.SetBinding(Span.TextProperty, secondPath);
                text.Spans.Add(first);
                // The separator is fixed text, so it still shows when either bound value is null
                // or empty.
                text.Spans.Add(new Span { Text = ", " });
                text.Spans.Add(second);
                label.FormattedText = text;
            }

            // Without a flag path the label is never hidden.
            if (isVisiblePath != null)
            {
                label.SetBinding(IsVisibleProperty, isVisiblePath);
            }

            return label;
        }
    }
}
