// Stand-in for Xamarin.CommunityToolkit's TouchEffect: attached properties that make a view
// touchable. Setting Command gives the view a TapGestureRecognizer, so a tap (a person's or the
// text screen's) runs Command with CommandParameter while the view is enabled; where they are set,
// the view shows PressedOpacity while the command starts and NormalOpacity after. LongPressCommand and its
// parameter are held for whoever raises a long press. The animation settings are held as given.
using System.Windows.Input;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Effects
{
    public static class TouchEffect
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(TouchEffect), null, propertyChanged: OnCommandChanged);

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.CreateAttached("CommandParameter", typeof(object), typeof(TouchEffect), null);

        /// <summary>
        /// Nothing in this stub raises a long press, so this command never runs here, unlike the
        /// toolkit, which runs it when the view is held down.
        /// </summary>
        public static readonly BindableProperty LongPressCommandProperty =
            BindableProperty.CreateAttached("LongPressCommand", typeof(ICommand), typeof(TouchEffect), null);

        public static readonly BindableProperty LongPressCommandParameterProperty =
            BindableProperty.CreateAttached("LongPressCommandParameter", typeof(object), typeof(TouchEffect), null);

        public static readonly BindableProperty NormalOpacityProperty =
            BindableProperty.CreateAttached("NormalOpacity", typeof(double), typeof(TouchEffect), 1d);

        public static readonly BindableProperty PressedOpacityProperty =
            BindableProperty.CreateAttached("PressedOpacity", typeof(double), typeof(TouchEffect), 1d);

        /// <summary>
        /// AnimationDuration, DisallowTouchThreshold, NativeAnimation and PulseCount are stored but
        /// read by nothing in this stub, while the toolkit uses them to animate touches and to
        /// cancel a touch that moves too far.
        /// </summary>
        public static readonly BindableProperty AnimationDurationProperty =
            BindableProperty.CreateAttached("AnimationDuration", typeof(int), typeof(TouchEffect), 0);

        public static readonly BindableProperty DisallowTouchThresholdProperty =
            BindableProperty.CreateAttached("DisallowTouchThreshold", typeof(int), typeof(TouchEffect), 0);

        public static readonly BindableProperty NativeAnimationProperty =
            BindableProperty.CreateAttached("NativeAnimation", typeof(bool), typeof(TouchEffect), false);

        public static readonly BindableProperty PulseCountProperty =
            BindableProperty.CreateAttached("PulseCount", typeof(int), typeof(TouchEffect), 0);

        private static readonly BindableProperty TapRecognizerProperty =
            BindableProperty.CreateAttached("TapRecognizer", typeof(TapGestureRecognizer), typeof(TouchEffect), null);

        public static ICommand GetCommand(BindableObject bindable) => (ICommand)bindable.GetValue(CommandProperty);

        public static void SetCommand(BindableObject bindable, ICommand value) => bindable.SetValue(CommandProperty, value);

        public static object GetCommandParameter(BindableObject bindable) => bindable.GetValue(CommandParameterProperty);

        public static void SetCommandParameter(BindableObject bindable, object value) => bindable.SetValue(CommandParameterProperty, value);

        public static ICommand GetLongPressCommand(BindableObject bindable) => (ICommand)bindable.GetValue(LongPressCommandProperty);

        public static void SetLongPressCommand(BindableObject bindable, ICommand value) => bindable.SetValue(LongPressCommandProperty, value);

        public static object GetLongPressCommandParameter(BindableObject bindable) => bindable.GetValue(LongPressCommandParameterProperty);

        public static void SetLongPressCommandParameter(BindableObject bindable, object value) => bindable.SetValue(LongPressCommandParameterProperty, value);

        public static double GetNormalOpacity(BindableObject bindable) => (double)bindable.GetValue(NormalOpacityProperty);

        public static void SetNormalOpacity(BindableObject bindable, double value) => bindable.SetValue(NormalOpacityProperty, value);

        public static double GetPressedOpacity(BindableObject bindable) => (double)bindable.GetValue(PressedOpacityProperty);

        public static void SetPressedOpacity(BindableObject bindable, double value) => bindable.SetValue(PressedOpacityProperty, value);

        public static int GetAnimationDuration(BindableObject bindable) => (int)bindable.GetValue(AnimationDurationProperty);

        public static void SetAnimationDuration(BindableObject bindable, int value) => bindable.SetValue(AnimationDurationProperty, value);

        public static int GetDisallowTouchThreshold(BindableObject bindable) => (int)bindable.GetValue(DisallowTouchThresholdProperty);

        public static void SetDisallowTouchThreshold(BindableObject bindable, int value) => bindable.SetValue(DisallowTouchThresholdProperty, value);

        public static bool GetNativeAnimation(BindableObject bindable) => (bool)bindable.GetValue(NativeAnimationProperty);

        public static void SetNativeAnimation(BindableObject bindable, bool value) => bindable.SetValue(NativeAnimationProperty, value);

        public static int GetPulseCount(BindableObject bindable) => (int)bindable.GetValue(PulseCountProperty);

        public static void SetPulseCount(BindableObject bindable, int value) => bindable.SetValue(PulseCountProperty, value);

        private static void OnCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue == null || !(bindable is View view) || view.GetValue(TapRecognizerProperty) != null)
            {
                return;
            }

            var tap = new TapGestureRecognizer { Command = new Command(() => OnTapped(view)) };
            view.SetValue(TapRecognizerProperty, tap);
            view.GestureRecognizers.Add(tap);
        }

        private static void OnTapped(View view)
        {
            var command = GetCommand(view);
            var parameter = GetCommandParameter(view);
            if (!view.IsEnabled || command == null || !command.CanExecute(parameter))
            {
                return;
            }

            // The opacity switches at once and only for the length of Execute, while the toolkit
            // animates to PressedOpacity while the finger is down and back to NormalOpacity on
            // release.
            var opacity = view.Opacity;
            if (view.IsSet(PressedOpacityProperty))
            {
                view.Opacity = GetPressedOpacity(view);
            }

            try
            {
                command.Execute(parameter);
            }
            finally
            {
                view.Opacity = view.IsSet(NormalOpacityProperty) ? GetNormalOpacity(view) : opacity;
            }
        }
    }
}
