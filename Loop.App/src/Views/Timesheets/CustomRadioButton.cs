using Xamarin.Forms;

namespace Loop.App.Views.Timesheets
{
    /// <summary>
    /// A radio button with the colour of its mark (the Android renderer tints every radio button).
    /// </summary>
    public class CustomRadioButton : RadioButton
    {
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(CustomRadioButton), Color.Default);

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }
    }
}
