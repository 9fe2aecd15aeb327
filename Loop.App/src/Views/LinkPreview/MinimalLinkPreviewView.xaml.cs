/*
 * A Xamarin.Forms content view with three one-way bindable properties: a link preview model, an
 * async command that takes a string, and a background color. Only the color property has a change
 * callback. That callback copies a new color onto the Container element. Chocolate is the default
 * and counts as "no custom color", so the container keeps its own background until another color
 * is set.
 */
using Loop.Core.Premium.Models;
using Loop.Framework.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.LinkPreview;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MinimalLinkPreviewView : ContentView
{
    public static readonly BindableProperty LinkPreviewProperty =
        BindableProperty.Create(
            propertyName: nameof(LinkPreview),
            returnType: typeof(LinkPreviewModel),
            declaringType: typeof(MinimalLinkPreviewView),
            defaultValue: default(LinkPreviewModel),
            defaultBindingMode: BindingMode.OneWay);
    
    public static readonly BindableProperty HyperlinkPressedCommandProperty =
        BindableProperty.Create(
            propertyName: nameof(HyperlinkPressedCommand),
            returnType: typeof(IAsyncCommand<string>),
            declaringType: typeof(MinimalLinkPreviewView),
            defaultValue: default(IAsyncCommand<string>),
            defaultBindingMode: BindingMode.OneWay);
    
    /// <summary>
    /// Chocolate doubles as a sentinel: the callback ignores it, so this color can never be applied
    /// to the container.
    /// </summary>
    public static readonly BindableProperty CustomBackgroundColorProperty =
        BindableProperty.Create(
            propertyName: nameof(CustomBackgroundColor),
            returnType: typeof(Color),
            declaringType: typeof(MinimalLinkPreviewView),
            defaultValue: Color.Chocolate,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: CustomBackgroundColorPropertyChanged);
    
    public MinimalLinkPreviewView()
    {
        // Builds the XAML tree, including Container, which the color callback writes to.
        InitializeComponent();
    }

    public LinkPreviewModel LinkPreview
    {
        get => (LinkPreviewModel)GetValue(LinkPreviewProperty);
        set => SetValue(LinkPreviewProperty, value);
    }

    public IAsyncCommand<string> HyperlinkPressedCommand
    {
        get => (IAsyncCommand<string>)GetValue(HyperlinkPressedCommandProperty);
        set => SetValue(HyperlinkPressedCommandProperty, value);
    }
    
    public Color CustomBackgroundColor
    {
        get => (Color)GetValue(CustomBackgroundColorProperty);
        set => SetValue(CustomBackgroundColorProperty, value);
    }

    private static void CustomBackgroundColorPropertyChanged(
        BindableObject bindable,
        object oldValue,
        object newValue)
    {
        // Skip calls made for another bindable type or with a non-Color value.
        if (bindable is not MinimalLinkPreviewView newBlockView || newValue is not Color newColor)
            return;

        // For example, setting Red and then Chocolate leaves Container red, because the Chocolate
        // value is skipped.
        if (newColor != Color.Chocolate)
        {
            newBlockView.Container.BackgroundColor = newColor;
        }
    }
}
