/*
 * A Xamarin.Forms view that shows a week label and a leave percentage, exposing both as bindable
 * properties that default to two-way binding, plus a flag for whether to display the percentage.
 * Whenever LeavePercentage receives a new value, the property-changed override recolors
 * LeavePercentageFrame according to which 20-point band the value falls in. Values below zero
 * match no band, so the frame keeps whatever color it had before.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Calendar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WeekInfoView : ContentView
    {
        public WeekInfoView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to an empty string, and bindings to it are two-way unless a binding chooses
        /// another mode.
        /// </summary>
        public static readonly BindableProperty WeekNumberNameProperty =
            BindableProperty.Create("WeekNumberName",
                typeof(string),
                typeof(WeekInfoView),
                string.Empty,
                BindingMode.TwoWay);

        public string WeekNumberName
        {
            get { return (string)GetValue(WeekNumberNameProperty); }
            set { SetValue(WeekNumberNameProperty, value); }
        }

        /// <summary>
        /// The default is 0, so no band color is applied until a value that differs from the
        /// current one is set.
        /// </summary>
        public static readonly BindableProperty LeavePercentageProperty =
            BindableProperty.Create("LeavePercentage",
                typeof(int),
                typeof(WeekInfoView),
                0,
                BindingMode.TwoWay);

        public int LeavePercentage
        {
            get { return (int)GetValue(LeavePercentageProperty); }
            set { SetValue(LeavePercentageProperty, value); }
        }

        public static readonly BindableProperty DisplayLeavePercentageProperty =
            BindableProperty.Create("DisplayLeavePercentage",
                typeof(bool),
                typeof(WeekInfoView),
                false,
                BindingMode.TwoWay);

        public bool DisplayLeavePercentage
        {
            get { return (bool)GetValue(DisplayLeavePercentageProperty); }
            set { SetValue(DisplayLeavePercentageProperty, value); }
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Only this property triggers a recolor; changes to the week name and the display flag
            // pass through to the base class alone.
            if (propertyName == nameof(LeavePercentage))
            {
                UpdateLeavePercentage();
            }
        }

        /// <summary>
        /// Each band's lower bound is inclusive and its upper bound exclusive, so 45 takes the
        /// third color and exactly 80 takes the last one.
        /// </summary>
        private void UpdateLeavePercentage()
        {
            if (LeavePercentage < 20 && LeavePercentage >= 0)
                LeavePercentageFrame.BackgroundColor = Color.FromHex("#B4B4B4");
            else if (LeavePercentage < 40 && LeavePercentage >= 20)
                LeavePercentageFrame.BackgroundColor = Color.FromHex("#FF8383");
            else if (LeavePercentage < 60 && LeavePercentage >= 40)
                LeavePercentageFrame.BackgroundColor = Color.FromHex("#F0B411");
            else if (LeavePercentage < 80 && LeavePercentage >= 60)
                LeavePercentageFrame.BackgroundColor = Color.FromHex("#2ECC71");
            else if (LeavePercentage >= 80)
                LeavePercentageFrame.BackgroundColor = Color.FromHex("#30A53F");
        }
    }
}
