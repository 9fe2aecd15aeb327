/*
 * Adds two swipe gesture recognizers at construction, one per horizontal direction. Each one
 * passes the bindable command for its direction to Run, which skips a command that is unset or
 * refuses to run.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Loop.App.Controls
{
    /// <summary>
    /// A scroll view that turns a horizontal swipe into OnSwipeLeftCommand or OnSwipeRightCommand,
    /// such as moving to the next or previous week.
    /// </summary>
    public class SwipeableScrollView : ScrollView
    {
        public static readonly BindableProperty OnSwipeLeftCommandProperty = BindableProperty.Create(nameof(OnSwipeLeftCommand), typeof(ICommand), typeof(SwipeableScrollView));

        public static readonly BindableProperty OnSwipeRightCommandProperty = BindableProperty.Create(nameof(OnSwipeRightCommand), typeof(ICommand), typeof(SwipeableScrollView));

        public SwipeableScrollView()
        {
            var left = new SwipeGestureRecognizer { Direction = SwipeDirection.Left };
            // The handler reads the property when the swipe happens, so a command bound after
            // construction still takes effect.
            left.Swiped += (sender, args) => Run(OnSwipeLeftCommand);
            var right = new SwipeGestureRecognizer { Direction = SwipeDirection.Right };
            right.Swiped += (sender, args) => Run(OnSwipeRightCommand);
            GestureRecognizers.Add(left);
            GestureRecognizers.Add(right);
        }

        public ICommand OnSwipeLeftCommand
        {
            get => (ICommand)GetValue(OnSwipeLeftCommandProperty);
            set => SetValue(OnSwipeLeftCommandProperty, value);
        }

        public ICommand OnSwipeRightCommand
        {
            get => (ICommand)GetValue(OnSwipeRightCommandProperty);
            set => SetValue(OnSwipeRightCommandProperty, value);
        }

        private static void Run(ICommand command)
        {
            // CanExecute and Execute both receive null, so a bound command must not depend on a
            // parameter; a null command fails the comparison with true and is skipped.
            if (command?.CanExecute(null) == true)
            {
                command.Execute(null);
            }
        }
    }
}
