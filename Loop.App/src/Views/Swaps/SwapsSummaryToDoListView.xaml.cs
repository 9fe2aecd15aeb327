/*
 * Declares a Xamarin.Forms content view with three bindable properties: an original start time, a
 * replacement start time and a name. Its XAML markup can bind to these, and callers set them from
 * outside. The constructor loads the compiled XAML.
 */
using System;
using Loop.App.Pages;
using Loop.Core.Roster.Models.Swaps;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Swaps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwapsSummaryToDoListView : ContentView
    {
        /// <summary>
        /// Each property is registered with a null default and OneWay as its default binding mode,
        /// so bindings push source values into the view but never write back.
        /// </summary>
        public static readonly BindableProperty OriginalDutyAssignmentStartProperty = BindableProperty.Create(nameof(OriginalDutyAssignmentStart), typeof(DateTime?), typeof(SwapsSummaryToDoListView), null, BindingMode.OneWay);
        public static readonly BindableProperty ReplacementDutyAssignmentStartProperty = BindableProperty.Create(nameof(ReplacementDutyAssignmentStart), typeof(DateTime?), typeof(SwapsSummaryToDoListView), null, BindingMode.OneWay);
        public static readonly BindableProperty NameProperty = BindableProperty.Create(nameof(Name), typeof(string), typeof(SwapsSummaryToDoListView), null, BindingMode.OneWay);

        public SwapsSummaryToDoListView()
        {
            // Builds the XAML-declared children; none of them exist until this call returns.
            InitializeComponent();
        }

        public DateTime? OriginalDutyAssignmentStart
        {
            // The cast succeeds on the null default because the property type is nullable.
            get { return (DateTime?)GetValue(OriginalDutyAssignmentStartProperty); }
            set { SetValue(OriginalDutyAssignmentStartProperty, value); }
        }

        public DateTime? ReplacementDutyAssignmentStart
        {
            get { return (DateTime?)GetValue(ReplacementDutyAssignmentStartProperty); }
            set { SetValue(ReplacementDutyAssignmentStartProperty, value); }
        }

        public string Name
        {
            // Returns null until a value is set or bound.
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }
    }
}
