// Stand-in for Xamarin.CommunityToolkit's EventToCommandBehavior: runs Command when the named event
// of the view it is attached to fires. The parameter is CommandParameter when set, else the event
// args passed through EventArgsConverter when set, else the event args. The behaviour takes the
// view's binding context, so a Command binding resolves against it.
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Behaviors
{
    public class EventToCommandBehavior : Behavior<VisualElement>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

        private static readonly MethodInfo OnEventRaisedMethod =
            typeof(EventToCommandBehavior).GetMethod(nameof(OnEventRaised), BindingFlags.Instance | BindingFlags.NonPublic);

        private VisualElement _view;
        private EventInfo _event;
        private Delegate _handler;

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        /// <summary>
        /// This is a plain property in this stub, so a binding cannot set it, while in the toolkit
        /// EventArgsConverter is a bindable property.
        /// </summary>
        public IValueConverter EventArgsConverter { get; set; }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            _view = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnViewBindingContextChanged;

            // EventName is read only here, at attach time, so setting it later changes nothing in
            // this stub, whereas the toolkit subscribes again to the newly named event.
            _event = bindable.GetType().GetRuntimeEvent(EventName)
                ?? throw new ArgumentException($"{bindable.GetType().Name} has no event named '{EventName}'.");
            _handler = Delegate.CreateDelegate(_event.EventHandlerType, this, OnEventRaisedMethod);
            _event.AddEventHandler(bindable, _handler);
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            _event?.RemoveEventHandler(bindable, _handler);
            bindable.BindingContextChanged -= OnViewBindingContextChanged;
            _view = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnViewBindingContextChanged(object sender, EventArgs e) => BindingContext = _view?.BindingContext;

        private void OnEventRaised(object sender, EventArgs eventArgs)
        {
            var command = Command;
            if (command == null)
            {
                return;
            }

            var parameter = CommandParameter
                ?? (EventArgsConverter != null
                    ? EventArgsConverter.Convert(eventArgs, typeof(object), null, CultureInfo.CurrentUICulture)
                    : eventArgs);

            if (command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
