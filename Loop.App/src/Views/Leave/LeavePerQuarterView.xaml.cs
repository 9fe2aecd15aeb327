/*
 * Colours four box views, one per quarter, from a bindable leave-per-quarter model. Setting Model,
 * directly or through its two-way binding, runs the static change callback. The callback checks
 * each quarter value against the model's lower and upper thresholds and picks a named colour from
 * the application resources.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.Core.Roster.Models.Leave;

namespace Loop.App.Views.Leave
{
	public partial class LeavePerQuarterView : ContentView
    {
		#region Fields
		/// <summary>
		/// The callback runs only when Model is assigned a different value, so changing quarter
		/// values inside the same model object does not recolour the boxes.
		/// </summary>
		public static BindableProperty ModelProperty = BindableProperty.Create(nameof(Model), typeof(LeavePerQuarterModel), typeof(LeavePerQuarterView), null, BindingMode.TwoWay, null, OnLeavePerQuarterModelPropertyChanged);
		#endregion

		#region Constructors
		public LeavePerQuarterView()
		{
			// Must run before any Model assignment, because the callback writes to the box views
			// this call creates.
			InitializeComponent();
		}
		#endregion

		public LeavePerQuarterModel Model        
        {
            get { return (LeavePerQuarterModel)GetValue(ModelProperty); }
            set { SetValue(ModelProperty, value); }
        }

        static void OnLeavePerQuarterModelPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var leavePerQuarterView = bindable as LeavePerQuarterView;
            if (leavePerQuarterView != null)
            {
                var model = newvalue as LeavePerQuarterModel;
                // A null model leaves the boxes with their current colours.
                if (model != null)
                {
                    leavePerQuarterView.FirstBoxView.Color = GetThresholdColor(model.Q1Value, model.LowerThresholdValue, model.UpperThresholdValue);
                    leavePerQuarterView.SecondBoxView.Color = GetThresholdColor(model.Q2Value, model.LowerThresholdValue, model.UpperThresholdValue);
                    leavePerQuarterView.ThirdBoxView.Color = GetThresholdColor(model.Q3Value, model.LowerThresholdValue, model.UpperThresholdValue);
                    leavePerQuarterView.FourthBoxView.Color = GetThresholdColor(model.Q4Value, model.LowerThresholdValue, model.UpperThresholdValue);
                }
            }
        }

        /// <summary>
        /// Grey marks a value inside the inclusive range from lower to upper threshold, and orange
        /// marks a value outside it. With lower 2 and upper 5, the value 5 is grey while 1 and 6
        /// are orange.
        /// </summary>
        private static Color GetThresholdColor(double quarter, double lowerThreshold, double upperThreshold)

        {
            // When both thresholds are zero or negative, every quarter is orange whatever its
            // value.
            if (upperThreshold <= 0 && lowerThreshold <= 0)
            {
                return (Color)Xamarin.Forms.Application.Current.Resources["QuarterTableOrange"];
            }

            if (quarter > upperThreshold)
            {
                return (Color)Xamarin.Forms.Application.Current.Resources["QuarterTableOrange"];
            }
            else if (quarter <= upperThreshold && quarter >= lowerThreshold)
            {
                return (Color)Xamarin.Forms.Application.Current.Resources["RingChartGrey"];
            }
          
            return (Color)Xamarin.Forms.Application.Current.Resources["QuarterTableOrange"];
        }
    }
}
