// Stand-in for Xamarin.CommunityToolkit's Expander: a layout that always shows its Header and, while
// IsExpanded, its Content below it (built once from ContentTemplate when no Content is given).
// Tapping the header, while the expander is enabled, toggles IsExpanded and then runs Command with
// CommandParameter. ForceUpdateSizeCommand is the expander's own command, handed to its binding's
// source, that lays the expander out again.
using System.Windows.Input;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    /// <summary>
    /// Being a StackLayout, its Children are rewritten by UpdateChildren, so views added to
    /// Children directly are dropped at the next change, while the toolkit's Expander is a content
    /// view, not a StackLayout.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class Expander : StackLayout
    {
        public static readonly BindableProperty HeaderProperty =
            BindableProperty.Create(nameof(Header), typeof(View), typeof(Expander), null, propertyChanged: OnHeaderChanged);

        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(Expander), null, propertyChanged: OnLayoutChanged);

        public static readonly BindableProperty ContentTemplateProperty =
            BindableProperty.Create(nameof(ContentTemplate), typeof(DataTemplate), typeof(Expander), null, propertyChanged: OnLayoutChanged);

        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay, propertyChanged: OnLayoutChanged);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Expander));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(Expander));

        public static readonly BindableProperty ForceUpdateSizeCommandProperty =
            BindableProperty.Create(nameof(ForceUpdateSizeCommand), typeof(ICommand), typeof(Expander), null, BindingMode.OneWayToSource,
                defaultValueCreator: bindable => new Command(((Expander)bindable).ForceUpdateSize));

        private readonly TapGestureRecognizer _headerTap;

        public Expander()
        {
            Spacing = 0;
            _headerTap = new TapGestureRecognizer { Command = new Command(OnHeaderTapped) };
        }

        public View Header
        {
            get => (View)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public DataTemplate ContentTemplate
        {
            get => (DataTemplate)GetValue(ContentTemplateProperty);
            set => SetValue(ContentTemplateProperty, value);
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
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

        public ICommand ForceUpdateSizeCommand
        {
            get => (ICommand)GetValue(ForceUpdateSizeCommandProperty);
            set => SetValue(ForceUpdateSizeCommandProperty, value);
        }

        public void ForceUpdateSize()
        {
            InvalidateMeasure();
            ForceLayout();
        }

        private static void OnHeaderChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var expander = (Expander)bindable;
            (oldValue as View)?.GestureRecognizers.Remove(expander._headerTap);
            (newValue as View)?.GestureRecognizers.Add(expander._headerTap);
            expander.UpdateChildren();
        }

        private static void OnLayoutChanged(BindableObject bindable, object oldValue, object newValue)
            => ((Expander)bindable).UpdateChildren();

        /// <summary>
        /// IsExpanded flips at once and the content appears or disappears with no animation, while
        /// the toolkit animates the content's size when expanding and collapsing.
        /// </summary>
        private void OnHeaderTapped()
        {
            if (!IsEnabled)
            {
                return;
            }

            IsExpanded = !IsExpanded;

            var parameter = CommandParameter;
            if (Command?.CanExecute(parameter) == true)
            {
                Command.Execute(parameter);
            }
        }

        private void UpdateChildren()
        {
            if (IsExpanded && Content == null && ContentTemplate != null)
            {
                // Setting Content comes back here through its property-changed callback.
                Content = (View)ContentTemplate.CreateContent();
                return;
            }

            var content = IsExpanded ? Content : null;
            var expected = (Header != null ? 1 : 0) + (content != null ? 1 : 0);
            if (Children.Count == expected
                && (Header == null || Children[0] == Header)
                && (content == null || Children[expected - 1] == content))
            {
                return;
            }

            Children.Clear();
            if (Header != null)
            {
                Children.Add(Header);
            }

            if (content != null)
            {
                Children.Add(content);
            }
        }
    }
}
