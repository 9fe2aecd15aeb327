/*
 * Builds the expanded body of an other-staff duty in code: a white vertical stack holding a
 * wrapping row of work-time, rest-time and staff-header labels, followed by a scrollable list of
 * assigned staff. LoadDataTemplate creates and configures each element. Each style, colour and
 * translated text is resolved through ProvideTemplateValue, which hands the markup extension the
 * target element, its ancestors and the inherited parentValues chain. A nested
 * AssignedStaffMemberTemplate loader builds each staff row, and visibility and values come from
 * bindings to the binding context.
 */
using System;
using System.Reflection;
using Loop.App.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace Loop.App.Views.Roster.Duties {

    public partial class OtherStaffDutyView : ContentView {

        private sealed partial class ExpandedContentTemplate {

            /// <summary>
            /// Each call yields a new element tree with its own name scope, so repeated instances
            /// never share names or elements.
            /// </summary>
            internal object LoadDataTemplate() {
                var container = new StackLayout();
                INameScope nameScope = new NameScope();
                NameScope.SetNameScope(container, nameScope);

                var details = new FlexLayout();
                var workTimeLabel = new Label();
                var workTimeValueLabel = new Label();
                var restTimeLabel = new Label();
                var restTimeValueLabel = new Label();
                var assignedStaffLabel = new Label();
                var staffScroller = new ScrollView();
                var assignedStaffContainer = new StackLayout();
                var staffTemplate = new DataTemplate();

                // Six elements are registered by name in this instance's scope; the details row,
                // scroller and staff template stay unnamed.
                RegisterTemplateName(nameScope, "WorkTimeLabel", workTimeLabel);
                RegisterTemplateName(nameScope, "WorkTimeValueLabel", workTimeValueLabel);
                RegisterTemplateName(nameScope, "RestTimeLabel", restTimeLabel);
                RegisterTemplateName(nameScope, "RestTimeValueLabel", restTimeValueLabel);
                RegisterTemplateName(nameScope, "AssignedStaffLabel", assignedStaffLabel);
                RegisterTemplateName(nameScope, "AssignedStaffContainer", assignedStaffContainer);

                // The target chain is just the container followed by parentValues, so the
                // WhiteColor lookup starts at the container and moves outward. The cast unboxes a
                // Color, so a missing value or a resource of another type throws.
                container.BackgroundColor = (Color)ProvideTemplateValue(new StaticResourceExtension { Key = "WhiteColor" }, nameScope, VisualElement.BackgroundColorProperty, 208, 34, container);
                container.Spacing = 0d;

                details.AlignItems = FlexAlignItems.Start;
                details.Direction = FlexDirection.Row;
                details.JustifyContent = FlexJustify.Start;
                details.Padding = new Thickness(15d);
                details.Wrap = FlexWrap.Wrap;

                // The label and its value label bind IsVisible to the same HasWorkTime flag, so
                // both show or hide together; the rest-time pair below follows the same pattern
                // with HasRestTime.
                workTimeLabel.SetBinding(VisualElement.IsVisibleProperty, "HasWorkTime");
                // Targets are listed nearest first (label, details row, container), so the
                // StaticResource lookup begins at the label and works outward before reaching the
                // inherited parents.
                workTimeLabel.Style = (Style)ProvideTemplateValue(new StaticResourceExtension { Key = "ExpandedContentLeftLabelStyle2" }, nameScope, VisualElement.StyleProperty, 218, 33, workTimeLabel, details, container);
                // The text comes from the TranslateExtension keyed by WorkTime, and the cast
                // expects a string result.
                workTimeLabel.Text = (string)ProvideTemplateValue(new TranslateExtension { Text = "WorkTime" }, nameScope, Label.TextProperty, 219, 33, workTimeLabel, details, container);
                details.Children.Add(workTimeLabel);

                workTimeValueLabel.SetBinding(VisualElement.IsVisibleProperty, "HasWorkTime");
                workTimeValueLabel.Style = (Style)ProvideTemplateValue(new StaticResourceExtension { Key = "ExpandedContentRightLabelStyle2" }, nameScope, VisualElement.StyleProperty, 223, 33, workTimeValueLabel, details, container);
                workTimeValueLabel.SetBinding(Label.TextProperty, "WorkTimeFormatted");
                details.Children.Add(workTimeValueLabel);

                restTimeLabel.SetBinding(VisualElement.IsVisibleProperty, "HasRestTime");
                restTimeLabel.Style = (Style)ProvideTemplateValue(new StaticResourceExtension { Key = "ExpandedContentLeftLabelStyle2" }, nameScope, VisualElement.StyleProperty, 229, 33, restTimeLabel, details, container);
                restTimeLabel.Text = (string)ProvideTemplateValue(new TranslateExtension { Text = "RestTime" }, nameScope, Label.TextProperty, 230, 33, restTimeLabel, details, container);
                details.Children.Add(restTimeLabel);

                restTimeValueLabel.SetBinding(VisualElement.IsVisibleProperty, "HasRestTime");
                restTimeValueLabel.Style = (Style)ProvideTemplateValue(new StaticResourceExtension { Key = "ExpandedContentRightLabelStyle2" }, nameScope, VisualElement.StyleProperty, 235, 33, restTimeValueLabel, details, container);
                restTimeValueLabel.SetBinding(Label.TextProperty, "RestTimeFormatted");
                details.Children.Add(restTimeValueLabel);

                assignedStaffLabel.SetBinding(VisualElement.IsVisibleProperty, "HasAssignedStaff");
                assignedStaffLabel.Style = (Style)ProvideTemplateValue(new StaticResourceExtension { Key = "SubSectionHeaderLabelStyle" }, nameScope, VisualElement.StyleProperty, 242, 33, assignedStaffLabel, details, container);
                assignedStaffLabel.Text = (string)ProvideTemplateValue(new TranslateExtension { Text = "Staff" }, nameScope, Label.TextProperty, 243, 33, assignedStaffLabel, details, container);
                details.Children.Add(assignedStaffLabel);

                container.Children.Add(details);

                // The scroller, the items container and the header label all bind to
                // HasAssignedStaff, so the staff section appears or disappears as one.
                staffScroller.SetBinding(VisualElement.IsVisibleProperty, "HasAssignedStaff");
                staffScroller.Margin = new Thickness(15d, 0d, 0d, 0d);
                staffScroller.Orientation = ScrollOrientation.Vertical;
                staffScroller.VerticalOptions = LayoutOptions.FillAndExpand;

                // BindableLayout creates one child per item in AssignedStaff, using the item
                // template assigned below.
                assignedStaffContainer.SetBinding(BindableLayout.ItemsSourceProperty, "AssignedStaff");
                assignedStaffContainer.SetBinding(VisualElement.IsVisibleProperty, "HasAssignedStaff");

                // The nested loader's parent chain starts with the staff template, then the items
                // container, scroller and container, then this template's own parents, so lookups
                // inside each staff row walk outward through this whole tree.
                var staffTemplateLoader = new AssignedStaffMemberTemplate();
                staffTemplateLoader.parentValues = WithParentValues(staffTemplate, assignedStaffContainer, staffScroller, container);
                // root is passed through unchanged. LoadTemplate then points at the loader's
                // method, so staff rows are built on demand by separate calls rather than once
                // here.
                staffTemplateLoader.root = root;
                ((IDataTemplate)staffTemplate).LoadTemplate = new Func<object>(staffTemplateLoader.LoadDataTemplate);
                BindableLayout.SetItemTemplate(assignedStaffContainer, staffTemplate);

                staffScroller.Content = assignedStaffContainer;
                container.Children.Add(staffScroller);
                return container;
            }

            /// <summary>
            /// Copies the name into StyleId only when StyleId is still null, so an existing StyleId
            /// is never overwritten.
            /// </summary>
            private static void RegisterTemplateName(INameScope nameScope, string name, Element element) {
                nameScope.RegisterName(name, element);
                if (element.StyleId == null) {
                    element.StyleId = name;
                }
            }

            /// <summary>
            /// Places values ahead of parentValues. With two values and three parent values the
            /// result has five entries: the values at indexes 0 and 1 and the parents at 2 to 4.
            /// The nearest object stays first, matching the outward order of the lookups.
            /// </summary>
            private object[] WithParentValues(params object[] values) {
                var result = new object[values.Length + parentValues.Length];
                Array.Copy(values, 0, result, 0, values.Length);
                Array.Copy(parentValues, 0, result, values.Length, parentValues.Length);
                return result;
            }

            /// <summary>
            /// Builds a new service provider on each call. One value target wraps the targets plus
            /// parentValues and the name scope, and it is registered as both the value target and
            /// the reference provider. The type resolver uses the prefix map and this class's
            /// assembly, and the two integers become the line and column reported to the extension.
            /// The result is returned unconverted, so callers cast it.
            /// </summary>
            private object ProvideTemplateValue(IMarkupExtension extension, INameScope nameScope, BindableProperty property, int line, int column, params object[] targets) {
                var valueTarget = new SimpleValueTargetProvider(WithParentValues(targets), property, nameScope);
                var serviceProvider = new XamlServiceProvider();
                serviceProvider.Add(typeof(IProvideValueTarget), valueTarget);
                serviceProvider.Add(typeof(IReferenceProvider), valueTarget);
                serviceProvider.Add(typeof(IXamlTypeResolver), new XamlTypeResolver(CreateNamespaceResolver(), typeof(ExpandedContentTemplate).GetTypeInfo().Assembly));
                serviceProvider.Add(typeof(IXmlLineInfoProvider), new XmlLineInfoProvider(new XmlLineInfo(line, column)));
                return extension.ProvideValue(serviceProvider);
            }

            /// <summary>
            /// Maps each prefix to its namespace so prefixed type names can be resolved. The empty
            /// prefix is the default Xamarin.Forms namespace and x is the XAML language namespace.
            /// A new resolver is built on every ProvideTemplateValue call.
            /// </summary>
            private static XmlNamespaceResolver CreateNamespaceResolver() {
                var resolver = new XmlNamespaceResolver();
                resolver.Add("", "http://xamarin.com/schemas/2014/forms");
                resolver.Add("common", "clr-namespace:Loop.App.Views.Common;assembly=Loop.App");
                resolver.Add("converters", "clr-namespace:Loop.App.Converters");
                resolver.Add("duties", "clr-namespace:Loop.Core.Roster.Models.Duties;assembly=Loop.Core");
                resolver.Add("pages", "clr-namespace:Loop.App.Pages;assembly=Loop.App");
                resolver.Add("personalRoster", "clr-namespace:Loop.App.Views.Roster.Duties.PersonalRoster;assembly=Loop.App");
                resolver.Add("requestDuty", "clr-namespace:Loop.Core.Roster.Models.RequestDuty;assembly=Loop.Core");
                resolver.Add("styling", "clr-namespace:Loop.App.Styling;assembly=Loop.App");
                resolver.Add("utilities", "clr-namespace:Loop.App.Utilities;assembly=Loop.App");
                resolver.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                resolver.Add("xct", "http://xamarin.com/schemas/2020/toolkit");
                return resolver;
            }
        }
    }
}
