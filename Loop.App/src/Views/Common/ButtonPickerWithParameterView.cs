/*
 * Reuses the picker button for list rows and sends the row's own binding context as the command
 * parameter.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Loop.App.Views.Common
{
    /// <summary>
    /// A picker button inside a list row: pressing it runs SelectUnitCommand with the row's item.
    /// </summary>
    public class ButtonPickerWithParameterView : ButtonPickerView
    {
        /// <summary>
        /// Writes the same Button.Command as Command, so whichever of the two was set last is the
        /// one that runs.
        /// </summary>
        public static readonly BindableProperty SelectUnitCommandProperty = BindableProperty.Create(nameof(SelectUnitCommand), typeof(ICommand), typeof(ButtonPickerWithParameterView), null,
            propertyChanged: (b, o, n) => ((ButtonPickerWithParameterView)b).Button.Command = (ICommand)n);

        public ButtonPickerWithParameterView()
        {
            // The parameter is bound rather than copied, so it follows the view whenever its
            // BindingContext changes.
            Button.SetBinding(Button.CommandParameterProperty, new Binding(nameof(BindingContext), source: this));
        }

        public ICommand SelectUnitCommand
        {
            get => (ICommand)GetValue(SelectUnitCommandProperty);
            set => SetValue(SelectUnitCommandProperty, value);
        }
    }
}
