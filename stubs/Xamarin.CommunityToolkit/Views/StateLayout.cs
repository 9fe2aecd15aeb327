// Stand-in for Xamarin.CommunityToolkit's StateLayout: attached properties that let a layout show a
// state's view in place of its own children. When CurrentState (any value, compared by name with
// StateView.StateKey; "Custom" also compares CurrentCustomStateKey) matches one of StateViews, the
// layout's children are put aside and the StateView (or RepeatCount views from its Template) is
// shown; when no StateView matches, the layout's own children come back.
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public static class StateLayout
    {
        private const string CustomState = "Custom";

        public static readonly BindableProperty CurrentStateProperty =
            BindableProperty.CreateAttached("CurrentState", typeof(object), typeof(StateLayout), null, propertyChanged: OnStateChanged);

        public static readonly BindableProperty CurrentCustomStateKeyProperty =
            BindableProperty.CreateAttached("CurrentCustomStateKey", typeof(string), typeof(StateLayout), null, propertyChanged: OnStateChanged);

        public static readonly BindableProperty StateViewsProperty =
            BindableProperty.CreateAttached("StateViews", typeof(IList<StateView>), typeof(StateLayout), null,
                defaultValueCreator: bindable => new List<StateView>());

        private static readonly BindableProperty OwnChildrenProperty =
            BindableProperty.CreateAttached("OwnChildren", typeof(List<View>), typeof(StateLayout), null);

        public static object GetCurrentState(BindableObject bindable) => bindable.GetValue(CurrentStateProperty);

        public static void SetCurrentState(BindableObject bindable, object value) => bindable.SetValue(CurrentStateProperty, value);

        public static string GetCurrentCustomStateKey(BindableObject bindable) => (string)bindable.GetValue(CurrentCustomStateKeyProperty);

        public static void SetCurrentCustomStateKey(BindableObject bindable, string value) => bindable.SetValue(CurrentCustomStateKeyProperty, value);

        public static IList<StateView> GetStateViews(BindableObject bindable) => (IList<StateView>)bindable.GetValue(StateViewsProperty);

        public static void SetStateViews(BindableObject bindable, IList<StateView> value) => bindable.SetValue(StateViewsProperty, value);

        private static void OnStateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is Layout<View> layout))
            {
                return;
            }

            // States are matched by their ToString name against a string StateKey, while in the
            // toolkit both CurrentState and StateKey are LayoutState enum values.
            var state = GetCurrentState(layout)?.ToString();
            var customKey = GetCurrentCustomStateKey(layout);
            var stateView = GetStateViews(layout).FirstOrDefault(view =>
                view.StateKey == state && (state != CustomState || view.CustomStateKey == customKey));

            var ownChildren = (List<View>)layout.GetValue(OwnChildrenProperty);
            if (stateView == null)
            {
                if (ownChildren != null)
                {
                    layout.ClearValue(OwnChildrenProperty);
                    Show(layout, ownChildren);
                }

                return;
            }

            if (ownChildren == null)
            {
                layout.SetValue(OwnChildrenProperty, layout.Children.ToList());
            }

            Show(layout, stateView.CreateViews());
        }

        private static void Show(Layout<View> layout, IEnumerable<View> views)
        {
            layout.Children.Clear();
            foreach (var view in views)
            {
                layout.Children.Add(view);
            }
        }
    }

    /// <summary>
    /// The view of one state: its own content, or RepeatCount views built from Template.
    /// </summary>
    public class StateView : ContentView
    {
        public static readonly BindableProperty StateKeyProperty =
            BindableProperty.Create(nameof(StateKey), typeof(string), typeof(StateView));

        public static readonly BindableProperty CustomStateKeyProperty =
            BindableProperty.Create(nameof(CustomStateKey), typeof(string), typeof(StateView));

        public static readonly BindableProperty TemplateProperty =
            BindableProperty.Create(nameof(Template), typeof(DataTemplate), typeof(StateView));

        public static readonly BindableProperty RepeatCountProperty =
            BindableProperty.Create(nameof(RepeatCount), typeof(int), typeof(StateView), 1);

        public string StateKey
        {
            get => (string)GetValue(StateKeyProperty);
            set => SetValue(StateKeyProperty, value);
        }

        public string CustomStateKey
        {
            get => (string)GetValue(CustomStateKeyProperty);
            set => SetValue(CustomStateKeyProperty, value);
        }

        public DataTemplate Template
        {
            get => (DataTemplate)GetValue(TemplateProperty);
            set => SetValue(TemplateProperty, value);
        }

        public int RepeatCount
        {
            get => (int)GetValue(RepeatCountProperty);
            set => SetValue(RepeatCountProperty, value);
        }

        internal IEnumerable<View> CreateViews()
        {
            if (Template == null)
            {
                return new View[] { this };
            }

            return Enumerable.Range(0, System.Math.Max(1, RepeatCount)).Select(_ => (View)Template.CreateContent()).ToList();
        }
    }
}
