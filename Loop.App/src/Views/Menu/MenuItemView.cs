/*
 * Builds a menu row from an icon label, a title and a subtitle, and wires a tap to Command with
 * CommandParameter. Every inner label and the tap recognizer bind to this view's own properties
 * with source: this, so they follow values set on the view rather than its BindingContext.
 * MenuBlobItemView reuses these properties and the tap while replacing Content with its own tile
 * layout.
 */
using System.Windows.Input;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;

namespace Loop.App.Views.Menu
{
    /// <summary>
    /// One row of a menu: an icon glyph, a title with an optional subtitle; tapping it runs its
    /// command with its parameter.
    /// </summary>
    public class MenuItemView : ContentView
    {
        /// <summary>
        /// These are plain stored properties with no callbacks; changes reach the inner views
        /// through the bindings set up in the constructor.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(MenuItemView));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(MenuItemView));
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(MenuItemView));
        public static readonly BindableProperty SubTitleProperty = BindableProperty.Create(nameof(SubTitle), typeof(string), typeof(MenuItemView));
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(string), typeof(MenuItemView));
        /// <summary>
        /// Color.Default leaves the glyph in the label's usual text color until a color is set.
        /// </summary>
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(MenuItemView), Color.Default);

        public MenuItemView()
        {
            // The fixed width of 30 makes titles in stacked rows start at the same place, whatever
            // the glyph's own width.
            var icon = new Label { FontSize = 24, VerticalTextAlignment = TextAlignment.Center, WidthRequest = 30 };
            icon.SetDynamicResource(Label.FontFamilyProperty, "AllocateIconsRegular");
            icon.SetBinding(Label.TextProperty, new Binding(nameof(Icon), source: this));
            icon.SetBinding(Label.TextColorProperty, new Binding(nameof(IconColor), source: this));

            var title = new Label { FontSize = 16 };
            title.SetDynamicResource(Label.FontFamilyProperty, "InterSemiBold");
            title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));

            var subTitle = new Label { FontSize = 13 };
            subTitle.SetDynamicResource(Label.FontFamilyProperty, "InterRegular");
            subTitle.SetBinding(Label.TextProperty, new Binding(nameof(SubTitle), source: this));
            // The converter hides the subtitle label when SubTitle is null or empty, so a row
            // without one shows the title alone beside the icon.
            subTitle.SetBinding(IsVisibleProperty, new Binding(nameof(SubTitle), source: this, converter: new IsNotNullOrEmptyConverter()));

            var texts = new StackLayout { Spacing = 2, VerticalOptions = LayoutOptions.Center, Children = { title, subTitle } };
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(15, 12),
                Spacing = 15,
                Children = { icon, texts }
            };

            // The recognizer sits on the view itself, not on Content, so it keeps working when a
            // subclass replaces Content after this constructor.
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Command), source: this));
            // The parameter is bound separately from the command, so each can change on its own.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(CommandParameter), source: this));
            GestureRecognizers.Add(tap);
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

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string SubTitle
        {
            get => (string)GetValue(SubTitleProperty);
            set => SetValue(SubTitleProperty, value);
        }

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public Color IconColor
        {
            get => (Color)GetValue(IconColorProperty);
            set => SetValue(IconColorProperty, value);
        }
    }
}
