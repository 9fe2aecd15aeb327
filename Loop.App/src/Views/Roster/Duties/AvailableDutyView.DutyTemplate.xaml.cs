/*
 * Builds in code the visual tree for one available duty: a wrapping row FlexLayout of labels bound
 * to the duty's properties, ending in a tappable frame that runs a command on the enclosing page.
 * Each call to LoadDataTemplate creates fresh controls and a fresh NameScope on the new root.
 * Styles, converters, colours, images and fonts come from Resource, which searches from the owner
 * element up through its parents and then the application resources. Display text comes from
 * Translate.
 */
using System.Collections.Generic;
using Loop.App.Pages;
using Loop.App.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties {
    public partial class AvailableDutyView : ContentView {

        private sealed class AvailableDutyTemplate {
            /// <summary>
            /// Starting point of every resource lookup, so the owner's position in the element tree
            /// decides which resource dictionaries are searched.
            /// </summary>
            private readonly Element owner;

            internal AvailableDutyTemplate(Element owner) {
                this.owner = owner;
            }

            /// <summary>
            /// Builds the controls in order: rest time row, work time row, work unit, location,
            /// then the request button. Resources are resolved while building, so a key missing
            /// from the owner's tree and the application throws KeyNotFoundException here.
            /// </summary>
            internal object LoadDataTemplate() {
                var root = new FlexLayout();
                // A scope per root lets every item register the same names without clashing with
                // other items or with the owner's own scope.
                var nameScope = new NameScope();
                NameScope.SetNameScope(root, nameScope);

                root.Padding = new Thickness(15);
                root.AlignItems = FlexAlignItems.Start;
                root.BackgroundColor = Resource<Color>("WhiteColor");
                root.Direction = FlexDirection.Row;
                root.JustifyContent = FlexJustify.Start;
                root.Wrap = FlexWrap.Wrap;

                var restTimeLabel = new Label();
                RegisterName(nameScope, "RestTimeLabel", restTimeLabel);
                // A relative basis of 0.5 gives the label half the row width, so it shares a line
                // with restTimeStack. Both are bound to HasRestTime, so the pair hides together.
                FlexLayout.SetBasis(restTimeLabel, new FlexBasis(0.5f, true));
                restTimeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasRestTime"));
                restTimeLabel.Style = Resource<Style>("ExpandedContentLeftLabelStyle");
                restTimeLabel.Text = Translate("RestStartTime");
                root.Children.Add(restTimeLabel);

                var restTimeStack = new StackLayout();
                FlexLayout.SetBasis(restTimeStack, new FlexBasis(0.5f, true));
                restTimeStack.HorizontalOptions = LayoutOptions.EndAndExpand;
                restTimeStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasRestTime"));
                restTimeStack.Orientation = StackOrientation.Horizontal;

                var plannedRestTimeLabel = new Label();
                plannedRestTimeLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
                plannedRestTimeLabel.HorizontalTextAlignment = TextAlignment.End;
                plannedRestTimeLabel.Style = Resource<Style>("BoldLabelStyle");
                // PlannedRestTime is shown through the LocalizedTimeConverter resource, not as its
                // raw value.
                plannedRestTimeLabel.SetBinding(Label.TextProperty, new Binding("PlannedRestTime", converter: Resource<IValueConverter>("LocalizedTimeConverter")));
                restTimeStack.Children.Add(plannedRestTimeLabel);

                var durationLabel = new Label();
                durationLabel.HorizontalTextAlignment = TextAlignment.End;
                // Inside the shown rest row, the duration can still be hidden on its own when
                // HasDuration is false.
                durationLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasDuration"));
                durationLabel.Style = Resource<Style>("BoldLabelStyle");
                durationLabel.SetBinding(Label.TextProperty, new Binding("Duration"));
                restTimeStack.Children.Add(durationLabel);
                root.Children.Add(restTimeStack);

                var workTimeStack = new StackLayout();
                // A basis of 1 (100%) fills the whole line, so with Wrap enabled this stack always
                // sits on its own line.
                FlexLayout.SetBasis(workTimeStack, new FlexBasis(1f, true));
                workTimeStack.HorizontalOptions = LayoutOptions.StartAndExpand;
                workTimeStack.Orientation = StackOrientation.Horizontal;

                var workTimeLabel = new Label();
                RegisterName(nameScope, "WorkTimeLabel", workTimeLabel);
                workTimeLabel.Style = Resource<Style>("ExpandedContentLeftLabelStyle");
                workTimeLabel.Text = Translate("WorkTime");
                workTimeStack.Children.Add(workTimeLabel);

                var workTimeValueLabel = new Label();
                RegisterName(nameScope, "WorkTimeValueLabel", workTimeValueLabel);
                workTimeValueLabel.Style = Resource<Style>("ExpandedContentRightLabelStyle");
                workTimeValueLabel.SetBinding(Label.TextProperty, new Binding("WorkTimeFormatted"));
                workTimeStack.Children.Add(workTimeValueLabel);
                root.Children.Add(workTimeStack);

                // No basis is set on the work unit and location labels, so they take their content
                // size and wrap as space runs out.
                var workUnitLabel = new Label();
                workUnitLabel.Style = Resource<Style>("ExpandedContentLeftLabelStyle");
                workUnitLabel.Text = Translate("WorkUnit");
                root.Children.Add(workUnitLabel);

                var owningUnitShortNameLabel = new Label();
                RegisterName(nameScope, "OwningUnitShortNameLabel", owningUnitShortNameLabel);
                owningUnitShortNameLabel.Style = Resource<Style>("ExpandedContentRightLabelStyle");
                owningUnitShortNameLabel.SetBinding(Label.TextProperty, new Binding("OwningUnitShortName"));
                root.Children.Add(owningUnitShortNameLabel);

                var locationAddressLabel = new Label();
                RegisterName(nameScope, "LocationAddressLabel", locationAddressLabel);
                locationAddressLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasLocation"));
                locationAddressLabel.Style = Resource<Style>("ExpandedContentLeftLabelStyle");
                locationAddressLabel.Text = Translate("LocationAddress");
                root.Children.Add(locationAddressLabel);

                var locationAddressValueLabel = new Label();
                RegisterName(nameScope, "LocationAddressValueLabel", locationAddressValueLabel);
                locationAddressValueLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasLocation"));
                locationAddressValueLabel.Style = Resource<Style>("ExpandedContentRightLabelStyle");
                locationAddressValueLabel.SetBinding(Label.TextProperty, new Binding("LocationName"));
                root.Children.Add(locationAddressValueLabel);

                var requestFrame = new Frame();
                requestFrame.Margin = new Thickness(0, 20);
                requestFrame.Padding = new Thickness(0);
                // The frame's colour follows DetailsLoaded through BoolToColorConverter. The
                // parameter passes two colour keys as one comma-separated string, and the
                // converter picks between them.
                requestFrame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("DetailsLoaded", converter: Resource<IValueConverter>("BoolToColorConverter"), converterParameter: "GreenButtonColor,DisabledButtonGreyColor"));
                requestFrame.CornerRadius = 10f;
                FlexLayout.SetBasis(requestFrame, new FlexBasis(1f, true));
                requestFrame.HasShadow = false;
                requestFrame.HeightRequest = 44;

                var tapGesture = new TapGestureRecognizer();
                // The item's own binding context is the duty, so the command is taken from the
                // BindingContext of the nearest BaseContentPage ancestor. It resolves only once
                // the frame sits under such a page.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.RequestDutyCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(BaseContentPage))));
                // "." passes the bound duty itself as the command parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                requestFrame.GestureRecognizers.Add(tapGesture);

                var requestStack = new StackLayout();
                requestStack.HorizontalOptions = LayoutOptions.Center;
                requestStack.Orientation = StackOrientation.Horizontal;

                var heartImage = new Image();
                heartImage.Source = Resource<ImageSource>("HeartIcon");
                requestStack.Children.Add(heartImage);

                var requestLabel = new Label();
                requestLabel.FontFamily = Resource<string>("InterSemiBold");
                requestLabel.FontSize = 16;
                requestLabel.Text = Translate("RequestADuty");
                requestLabel.TextColor = Resource<Color>("WhiteColor");
                requestLabel.VerticalOptions = LayoutOptions.Center;
                requestStack.Children.Add(requestLabel);

                requestFrame.Content = requestStack;
                root.Children.Add(requestFrame);
                return root;
            }

            /// <summary>
            /// Sets StyleId to the registered name, the same as x:Name does in XAML, but only when
            /// no StyleId is set yet.
            /// </summary>
            private static void RegisterName(INameScope scope, string name, Element element) {
                scope.RegisterName(name, element);
                if (element.StyleId == null) {
                    element.StyleId = name;
                }
            }

            /// <summary>
            /// Calls ProvideValue with a null service provider, so it depends on TranslateExtension
            /// not needing any services to resolve the key.
            /// </summary>
            private static string Translate(string key) {
                IMarkupExtension extension = new TranslateExtension { Text = key };
                return (string)extension.ProvideValue(null);
            }

            /// <summary>
            /// The nearest definition wins. If "WhiteColor" is defined on both the page and the
            /// application, the page's value is returned. Only VisualElement ancestors are checked.
            /// The cast to T throws if the stored value has a different type.
            /// </summary>
            private T Resource<T>(string key) {
                // Walks owner, then owner.Parent and so on, until the top of the tree is reached.
                for (Element element = owner; element != null; element = element.Parent) {
                    if (element is VisualElement visual && visual.Resources.TryGetValue(key, out object value)) {
                        return (T)value;
                    }
                }
                // Application resources are consulted only after the whole ancestor chain misses,
                // and only when an application exists.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue)) {
                    // A per-platform value (the fonts) gives this platform's, as it does in XAML.
                    return (T)(appValue is OnPlatform<string> font ? (string)font : appValue);
                }
                // Fails loudly instead of returning a default, so a misspelled key shows up when
                // the template is built.
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
