/*
 * A numeric stepper control that keeps a nullable decimal between Min and Max, using plus and
 * minus buttons around an entry bound to TextDisplay. The button handlers parse TextDisplay, step
 * it by Increment, clamp it at the bounds, and write both UnitsValue and TextDisplay.
 * OnPropertyChanged ties the pieces together. A TextDisplay change made while IsUnitEntryUnfocused
 * is set gets reformatted, clamped and copied into UnitsValue and CounterEntry.Text, and then the
 * flag is cleared. A UnitsValue change rewrites TextDisplay, and the two colour properties are
 * pushed onto the buttons. EntryUnfocused sets the flag again so the typed text is committed when
 * the entry loses focus.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using Loop.App.Controls;
using Loop.Core.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StepperView : ContentView
    {
        /// <summary>
        /// These colours are read from the application resources when the type is first used, so
        /// Application.Current and these resource keys must exist before any StepperView is
        /// created.
        /// </summary>
        private static readonly Color _enabledButtonColor = (Color)Application.Current.Resources["DarkerGreyText"];
        private static readonly Color _enabledEntryTextColor = Color.Black;
        private static readonly Color _disabledButtonColor = (Color)Application.Current.Resources["DisabledButtonGreyColor"];
        private static readonly Color _disabledEntryTextColor = (Color) Application.Current.Resources["DarkerGreyText"];

        /// <summary>
        /// Starts true so the first TextDisplay change is normalized. OnPropertyChanged clears it
        /// after each commit, and EntryUnfocused sets it again.
        /// </summary>
        public bool IsUnitEntryUnfocused { get; set; } = true;

        public static readonly BindableProperty UnitsValueProperty = BindableProperty.Create(
            nameof(UnitsValue),
            typeof(decimal?),
            typeof(StepperView),
            null,
            BindingMode.TwoWay,
            null,
            null,
            null,
            null);

        public decimal? UnitsValue
        {
            get => (decimal?)GetValue(UnitsValueProperty);
            set => SetValue(UnitsValueProperty, value);
        }

        public static readonly BindableProperty TextDisplayProperty = BindableProperty.Create(
            nameof(TextDisplay),
            typeof(string),
            typeof(StepperView),
            "0.00001",
            BindingMode.TwoWay,
            null,
            null,
            null,
            null);

        public static readonly BindableProperty MaxProperty = BindableProperty.Create(
            nameof(Max),
            typeof(decimal?),
            typeof(StepperView),
            999m,
            BindingMode.OneWay,
            null,
            null,
            null,
            null);

        public decimal? Max
        {
            get => (decimal?)GetValue(MaxProperty);
            set => SetValue(MaxProperty, value);
        }

        public static readonly BindableProperty MinProperty = BindableProperty.Create(
            nameof(Min),
            typeof(decimal?),
            typeof(StepperView),
            0.00001m,
            BindingMode.OneWay,
            null,
            null,
            null,
            null);

        public decimal? Min
        {
            get => (decimal?)GetValue(MinProperty);
            set => SetValue(MinProperty, value);
        }

        /// <summary>
        /// Whole-number step used by both buttons. It is not a bindable property, so it can only be
        /// set directly.
        /// </summary>
        public int Increment { get; set; } = 1;

        public string TextDisplay
        {
            get => (string)GetValue(TextDisplayProperty);
            set => SetValue(TextDisplayProperty, value);
        }

        public static readonly BindableProperty MinusButtonBackgroundColorProperty = BindableProperty.Create(
            nameof(MinusButtonBackgroundColor),
            typeof(Color),
            typeof(StepperView),
            _disabledButtonColor,
            BindingMode.Default,
            null,
            null,
            null,
            null);

        public Color PlusButtonBackgroundColor
        {
            get => (Color)GetValue(PlusButtonBackgroundColorProperty);
            set => SetValue(PlusButtonBackgroundColorProperty, value);
        }

        public static readonly BindableProperty PlusButtonBackgroundColorProperty = BindableProperty.Create(
            nameof(PlusButtonBackgroundColor),
            typeof(Color),
            typeof(StepperView),
            _disabledButtonColor,
            BindingMode.Default,
            null,
            null,
            null,
            null);

        public Color MinusButtonBackgroundColor
        {
            get => (Color)GetValue(MinusButtonBackgroundColorProperty);
            set => SetValue(MinusButtonBackgroundColorProperty, value);
        }

        public StepperView()
        {
            InitializeComponent();

            // Applies the initial enabled state to both buttons and the entry text colour. Later
            // changes to IsEnabled are not handled here.
            PlusButton.IsEnabled = MinusButton.IsEnabled = IsEnabled;
            PlusButtonBackgroundColor = MinusButtonBackgroundColor = IsEnabled ? _enabledButtonColor : _disabledButtonColor;
            CounterEntry.TextColor = IsEnabled ? _enabledEntryTextColor : _disabledEntryTextColor;
        }

        private void PlusButtonClicked(object sender, System.EventArgs e)
        {
            MinusButton.IsEnabled = true;
            MinusButtonBackgroundColor = _enabledButtonColor;

            // A failed parse leaves currentValue at 0, so the step starts from zero.
            decimal.TryParse(TextDisplay, NumberStyles.Number, CultureInfo.InvariantCulture, out var currentValue);

            // Clamps at Max and disables plus. For example, with "998.5", Increment 1 and Max 999,
            // 999.5 is at least 999, so the value becomes 999. Max.Value is only reached when the
            // comparison is true, which requires Max to be non-null.
            if (currentValue + Increment >= Max)
            {
                PlusButton.IsEnabled = false;
                PlusButtonBackgroundColor = _disabledButtonColor;
                currentValue = Max.Value;
            }
            else
            {
                currentValue += Increment;
            }

            // Setting UnitsValue triggers its branch in OnPropertyChanged, which can also rewrite
            // TextDisplay and button states.
            UnitsValue = currentValue;
            TextDisplay = currentValue.ToString(CultureInfo.InvariantCulture);
        }

        private void MinusButtonClicked(object sender, System.EventArgs e)
        {
            PlusButton.IsEnabled = true;
            PlusButtonBackgroundColor = _enabledButtonColor;

            decimal.TryParse(TextDisplay, NumberStyles.Number, CultureInfo.InvariantCulture, out var currentValue);

            // Clamps to Min and disables minus. For example, with "1", Increment 1 and Min
            // 0.00001, 0 is at or below Min, so the value becomes Min. The branch is also taken
            // when the stepped value is still above Max.
            if (currentValue - Increment <= Min || 
                currentValue - Increment > Max)
            {
                MinusButton.IsEnabled = false;
                MinusButtonBackgroundColor = _disabledButtonColor;
                currentValue = Min.Value;
            }
            else
            {
                currentValue -= Increment;
            }

            UnitsValue = currentValue;
            TextDisplay = currentValue.ToString(CultureInfo.InvariantCulture);
        }

        private bool ValidateUnitsDisplay(string value)
        {
            // Returns true only for text with a dot, one to three digits before the first dot and
            // exactly five characters after it. For example, "12.34567" passes, while "1234.5" and
            // "5" fail.
            if (value != null && value.Contains("."))
            {
                string[] splitAtDecimal = value.Split('.');

                // First value should be between 1 and 3 digits, second should be exactly 5                    
                if (splitAtDecimal[0].Length >= 1 && splitAtDecimal[0].Length <= 3 && splitAtDecimal[1].Length == 5) return true;
            }
            return false;
        }

        private void EntryUnfocused(object sender, EventArgs e)
        {
            IsUnitEntryUnfocused = true;
            // Re-raises the TextDisplay change so that OnPropertyChanged commits the current text
            // now that the flag is set.
            OnPropertyChanged(TextDisplayProperty.PropertyName);
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // When the user "finishes" the entry = formats it, figures out valid value, and updates the UnitsValue value
            if (propertyName == TextDisplayProperty.PropertyName && IsUnitEntryUnfocused)
            {
                string newDisplayValue;

                // Validates the entry fits valid format for decimal
                // If not, refactors it to the closest matching valid format
                string valueToTest = ValidateUnitsDisplay(TextDisplay) ? TextDisplay : NumericalEntryHelpers.RefactorStringToFitDecimalFormat(TextDisplay, Min);
                decimal.TryParse(valueToTest, NumberStyles.Number, CultureInfo.InvariantCulture, out var convertedDecimalValue);

                // Null text parses as 0, so it falls into this clamping branch unless Max is at or
                // below zero.
                if (TextDisplay == null || convertedDecimalValue <= Min || convertedDecimalValue >= Max) 
                {
                    // Values at or above Max become Max shown with five decimals, with plus
                    // disabled. Everything else in this branch becomes Min.
                    if (convertedDecimalValue >= Max)
                    {
                        newDisplayValue = Max.Value.ToString("F5", CultureInfo.InvariantCulture);       // String then gets formatted with 0's after decimal
                        MinusButton.IsEnabled = true;
                        PlusButton.IsEnabled = false;
                        PlusButtonBackgroundColor = _disabledButtonColor;
                        MinusButtonBackgroundColor = _enabledButtonColor;
                    }
                    else
                    {
                        newDisplayValue = Min.GetValueOrDefault().ToString("F5", CultureInfo.InvariantCulture);       // String then gets formatted with 0's after decimal
                        MinusButton.IsEnabled = false;
                        PlusButton.IsEnabled = true;
                        PlusButtonBackgroundColor = _enabledButtonColor;
                        MinusButtonBackgroundColor = _disabledButtonColor;
                    }
                    // This assignment re-enters OnPropertyChanged through the UnitsValue branch
                    // when the value changes, and that branch rewrites TextDisplay while the flag
                    // is still set.
                    UnitsValue = convertedDecimalValue >= Max ? Max : Min;
                }
                else
                {
                    MinusButton.IsEnabled = PlusButton.IsEnabled = true;
                    PlusButtonBackgroundColor = MinusButtonBackgroundColor = _enabledButtonColor;
                    newDisplayValue = valueToTest;
                    // Reparses the accepted text so UnitsValue matches exactly what the entry
                    // shows.
                    decimal.TryParse(newDisplayValue, NumberStyles.Number, CultureInfo.InvariantCulture, out var newConvertedDecimalValue);
                    UnitsValue = newConvertedDecimalValue;
                }

                // Writes the entry directly rather than through TextDisplay.
                CounterEntry.Text = newDisplayValue;
                // After this, TextDisplay changes from the buttons or from UnitsValue are not
                // reformatted or clamped here until the next unfocus.
                IsUnitEntryUnfocused = false;  
            }

            // Only need to set the values that need the binding context updated
            if (propertyName == IsVisibleProperty.PropertyName && IsVisible)
            {
                // Each time the view becomes visible it resets to Min, with plus enabled and minus
                // greyed out.
                TextDisplay = Convert.ToString(Min, CultureInfo.InvariantCulture);
                PlusButtonBackgroundColor = _enabledButtonColor;
                MinusButtonBackgroundColor = _disabledButtonColor;
                PlusButton.TextColor = _disabledButtonColor;
                CounterEntry.TextColor = _enabledEntryTextColor;
                UnitsValue = Min;
            }

            if (propertyName == PlusButtonBackgroundColorProperty.PropertyName)
            {
                // The bindable colour properties only take effect through these two branches,
                // which copy them onto the actual buttons.
                PlusButton.BackgroundColor = PlusButtonBackgroundColor;
            }

            if (propertyName == MinusButtonBackgroundColorProperty.PropertyName)
            {
                MinusButton.BackgroundColor = MinusButtonBackgroundColor;
            }

            if (propertyName == UnitsValueProperty.PropertyName)
            {
                // A null UnitsValue fails both comparisons, so the button states stay as they
                // were. Both checks can pass when Min is at least Max, and then the Max block runs
                // last and wins.
                if (UnitsValue <= Min)
                {
                    MinusButton.IsEnabled = false;
                    MinusButtonBackgroundColor = _disabledButtonColor;
                    PlusButton.IsEnabled = true;
                    PlusButtonBackgroundColor = _enabledButtonColor;
                }

                if (UnitsValue >= Max)
                {
                    PlusButton.IsEnabled = false;
                    PlusButtonBackgroundColor = _disabledButtonColor;
                    MinusButton.IsEnabled = true;
                    MinusButtonBackgroundColor = _enabledButtonColor;
                }

                // Mirrors every UnitsValue change back into TextDisplay, using the same helper and
                // Min that are used for malformed input.
                TextDisplay = NumericalEntryHelpers.RefactorStringToFitDecimalFormat(Convert.ToString(UnitsValue, CultureInfo.InvariantCulture), Min);
            }
        }
    }
}
