/*
 * Builds, in code, one row of a data template for a leave icon key. The row holds an icon glyph
 * coloured by a converter, the key text, and a "Warnings" touch target that shows only when the
 * item is flagged as a warning. FindResource supplies the styles, converters and colours,
 * searching parentValues before the application resources. FindByName finds the LeaveEpisodeView
 * control, and tapping the warnings group runs that control's SelectWarningsCommand. Both lookups
 * throw KeyNotFoundException when nothing matches.
 */
using System.Collections.Generic;
using Loop.App.Styling;
using Loop.App.Utilities;
using Loop.Core.Roster.Models.Leave;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Leave
{
    public partial class LeaveEpisodeView : ContentView
    {
        private sealed partial class EpisodeTemplate
        {
            internal sealed partial class IconKeyTemplate
            {
                /// <summary>
                /// Each call returns a new view tree. Its bindings use relative paths, so they
                /// resolve against whichever LeaveIconKey becomes the row's binding context.
                /// </summary>
                internal object LoadDataTemplate()
                {
                    var iconKeyLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal
                    };

                    var iconLabel = new Label
                    {
                        Style = (Style)FindResource("DutyIconStyle")
                    };
                    iconLabel.SetBinding(Label.TextProperty, nameof(LeaveIconKey.Icon));
                    // The text colour comes from LeaveIcon passed through the converter resource,
                    // so it overrides any colour set by DutyIconStyle.
                    iconLabel.SetBinding(Label.TextColorProperty, new Binding(
                        nameof(LeaveIconKey.LeaveIcon),
                        converter: (IValueConverter)FindResource("LeaveIconToColorConverter")));
                    iconKeyLayout.Children.Add(iconLabel);

                    var keyLabel = new Label
                    {
                        Style = (Style)FindResource("ExpandedContentLeftLabelStyle")
                    };
                    keyLabel.SetBinding(Label.TextProperty, nameof(LeaveIconKey.Key));
                    iconKeyLayout.Children.Add(keyLabel);

                    // EndAndExpand places this group at the far end of the horizontal row, after
                    // the icon and key labels.
                    var warningsLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        Orientation = StackOrientation.Horizontal
                    };
                    warningsLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(LeaveIconKey.IsWarning));
                    // A basis of 0.5 with relative set to true asks a FlexLayout parent for half
                    // of its main-axis size.
                    FlexLayout.SetBasis(warningsLayout, new FlexBasis(0.5f, true));
                    FlexLayout.SetAlignSelf(warningsLayout, FlexAlignSelf.End);

                    var control = FindByName("LeaveEpisodeViewControl");
                    // These bindings take the named control as their source rather than the row's
                    // LeaveIconKey. The command therefore comes from the view, and the parameter
                    // is the view's own BindingContext.
                    warningsLayout.SetBinding(TouchEffect.CommandProperty, new Binding("SelectWarningsCommand", source: control));
                    warningsLayout.SetBinding(TouchEffect.CommandParameterProperty, new Binding("BindingContext", source: control));
                    // With native animation turned off, tap feedback is the change from
                    // NormalOpacity to PressedOpacity over the configured duration.
                    warningsLayout.SetValue(TouchEffect.NativeAnimationProperty, false);
                    warningsLayout.SetValue(TouchEffect.AnimationDurationProperty, AnimationConfiguration.AnimationDuration);
                    warningsLayout.SetValue(TouchEffect.NormalOpacityProperty, AnimationConfiguration.AnimationNormalOpacity);
                    warningsLayout.SetValue(TouchEffect.PressedOpacityProperty, AnimationConfiguration.AnimationPressedOpacity);
                    warningsLayout.SetValue(TouchEffect.DisallowTouchThresholdProperty, AnimationConfiguration.DisallowTouchThreshold);

                    var warningsLabel = new Label
                    {
                        Style = (Style)FindResource("RegularLabelStyle"),
                        Text = (string)((IMarkupExtension)new TranslateExtension { Text = "Warnings" }).ProvideValue(null),
                        FontSize = 12,
                        VerticalTextAlignment = TextAlignment.Center
                    };
                    warningsLayout.Children.Add(warningsLabel);

                    var warningIconLabel = new Label
                    {
                        Style = (Style)FindResource("DutyIconStyle"),
                        FontSize = 13,
                        Text = "\uE645",
                        TextColor = (Color)FindResource("MePurpleColor"),
                        VerticalTextAlignment = TextAlignment.Center
                    };
                    warningsLayout.Children.Add(warningIconLabel);

                    iconKeyLayout.Children.Add(warningsLayout);
                    return iconKeyLayout;
                }

                private object FindResource(string key)
                {
                    // Entries are checked in enumeration order, and the first VisualElement whose
                    // own Resources hold the key wins. Entries that are not VisualElements are
                    // skipped.
                    foreach (var parent in parentValues)
                    {
                        if (parent is VisualElement element && element.Resources.TryGetValue(key, out var value))
                            return value;
                    }

                    if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                        return appValue;

                    // Throwing here stops the template from being built, so every key used above
                    // must exist in a parent or in the application resources.
                    throw new KeyNotFoundException($"Resource '{key}' was not found.");
                }

                private object FindByName(string name)
                {
                    foreach (var parent in parentValues)
                    {
                        // Each parent's name scope is queried in turn. A parent with no name scope
                        // yields null and is skipped.
                        if (parent is BindableObject bindable && NameScope.GetNameScope(bindable)?.FindByName(name) is object found)
                            return found;
                    }

                    throw new KeyNotFoundException($"Element '{name}' was not found.");
                }
            }
        }
    }
}
