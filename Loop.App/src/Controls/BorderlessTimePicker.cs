using System.Windows.Input;
using Xamarin.Forms;

namespace Loop.App.Controls
{
    /// <summary>
    /// A time picker without the platform's underline that runs TimeChangedCommand, with its
    /// binding context, each time the user picks another time.
    /// </summary>
    public class BorderlessTimePicker : TimePicker
    {
        public static readonly BindableProperty TimeChangedCommandProperty = BindableProperty.Create(nameof(TimeChangedCommand), typeof(ICommand), typeof(BorderlessTimePicker));

        public ICommand TimeChangedCommand
        {
            get => (ICommand)GetValue(TimeChangedCommandProperty);
            set => SetValue(TimeChangedCommandProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == TimeProperty.PropertyName && TimeChangedCommand?.CanExecute(BindingContext) == true)
            {
                TimeChangedCommand.Execute(BindingContext);
            }
        }
    }
}
