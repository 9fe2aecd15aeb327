/*
 * Builds the visual tree for one grouped-duty row of the timesheets page: a vertical stack holding
 * a date header, a "no rostered items" placeholder and an assigned-duty view. Header bindings read
 * the row's own binding context, and also the page-level context through the object registered as
 * "Self" in an enclosing name scope. The placeholder and the duty view both take their visibility
 * from the row's RosterItem, through the converters keyed InverseObjectToBoolConverter and
 * ObjectToBoolConverter. Named objects and resources are found by walking parentValues, with
 * application resources as the last fallback.
 */
using System.Linq;
using Loop.App.Utilities;
using Loop.App.Views.Roster;
using Loop.App.Views.Roster.Duties.PersonalRoster;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Loop.App.Pages.Timesheets
{
    public partial class TimesheetsPage : BaseContentPage
    {
        private sealed partial class AssignedGroupedDutyTemplate
        {
            internal object LoadDataTemplate()
            {
                StackLayout assignedGroupedDuty = new StackLayout();
                NameScope nameScope = new NameScope();
                // The scope is attached to the root before the name is registered, so a FindByName
                // call against this row's scope can return the root stack.
                NameScope.SetNameScope(assignedGroupedDuty, nameScope);
                ((INameScope)nameScope).RegisterName("AssignedGroupedDuty", assignedGroupedDuty);
                // A StyleId that is already set is kept; only a null one gets the default.
                if (assignedGroupedDuty.StyleId == null)
                {
                    assignedGroupedDuty.StyleId = "AssignedGroupedDuty";
                }
                assignedGroupedDuty.Spacing = 0;

                // Resolved once for all header bindings below; it is null when no scope in
                // parentValues registers "Self".
                object self = FindReferencedObject("Self");

                RosterDateHeaderView rosterDateHeaderView = new RosterDateHeaderView();
                // Bindings with no Source resolve against the row's binding context, that is the
                // group item, for Title, IsHoliday, IsHeaderVisible and SubTitle.
                rosterDateHeaderView.SetBinding(RosterDateHeaderView.TitleProperty, new Binding { Path = "Title" });
                rosterDateHeaderView.SetBinding(RosterDateHeaderView.AddTimesheetCommandProperty,
                    new Binding
                    {
                        Path = "BindingContext.AddTimesheetCommand",
                        Source = self
                    });
                rosterDateHeaderView.SetBinding(RosterDateHeaderView.IsHolidayProperty,
                    new Binding
                    {
                        Path = "IsHoliday"
                    });
                rosterDateHeaderView.SetBinding(RosterDateHeaderView.IsTimesheetDutyProperty,
                    new Binding
                    {
                        Path = "BindingContext.CanAssignNewDutyOrNonEffective",
                        Source = self
                    });
                rosterDateHeaderView.SetBinding(RosterDateHeaderView.IsTitleVisibleProperty,
                    new Binding
                    {
                        Path = "IsHeaderVisible"
                    });
                // IsHeaderVisible drives both the title flag and the whole header's visibility, so
                // a hidden header takes no space in the stack.
                rosterDateHeaderView.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding
                    {
                        Path = "IsHeaderVisible"
                    });
                rosterDateHeaderView.SetBinding(RosterDateHeaderView.SubTitleProperty,
                    new Binding
                    {
                        Path = "SubTitle"
                    });
                assignedGroupedDuty.Children.Add(rosterDateHeaderView);

                StackLayout stackLayout = new StackLayout
                {
                    BackgroundColor = Color.White,
                    HeightRequest = 70,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // The Source is the row's root stack, so the path reads the group item's
                // RosterItem rather than this stack's own context.
                stackLayout.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding
                    {
                        Path = "BindingContext.RosterItem",
                        Source = assignedGroupedDuty,
                        Converter = (IValueConverter)FindStaticResource("InverseObjectToBoolConverter")
                    });

                Label label = new Label
                {
                    Margin = new Thickness(20, 5, 0, 5),
                    Text = (string)new TranslateExtension
                    {
                        Text = "NoRosteredItems"
                    }.ProvideValue(null),
                    TextColor = (Color)FindStaticResource("DarkTextColor"),
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // The string "Center" goes through the framework's text-alignment type converter,
                // the same conversion a markup attribute would get.
                label.SetValue(Label.VerticalTextAlignmentProperty,
                    new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                stackLayout.Children.Add(label);
                assignedGroupedDuty.Children.Add(stackLayout);

                AssignedDutyView assignedDutyView = new AssignedDutyView();
                // After this binding the duty view's own context is the RosterItem, so its inner
                // bindings resolve against the roster item.
                assignedDutyView.SetBinding(BindableObject.BindingContextProperty, new Binding
                {
                    Path = "RosterItem"
                });
                // An explicit Source is needed here, because a plain "RosterItem" path would now
                // be looked up on the RosterItem itself.
                assignedDutyView.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding
                    {
                        Path = "BindingContext.RosterItem",
                        Source = assignedGroupedDuty,
                        Converter = (IValueConverter)FindStaticResource("ObjectToBoolConverter")
                    });
                assignedGroupedDuty.Children.Add(assignedDutyView);
                return assignedGroupedDuty;
            }

            /// <summary>
            /// Checks parentValues in order and returns the first non-null match; parents without a
            /// name scope are skipped by the null-conditional, and null comes back when nothing
            /// matches.
            /// </summary>
            private object FindReferencedObject(string name)
            {
                foreach (BindableObject parent in parentValues.OfType<BindableObject>())
                {
                    object found = NameScope.GetNameScope(parent)?.FindByName(name);
                    if (found != null)
                    {
                        return found;
                    }
                }
                return null;
            }

            private object FindStaticResource(string key)
            {
                // Providers are tried in parentValues order and the first hit wins; providers
                // whose resources were never created are skipped.
                foreach (IResourcesProvider provider in parentValues.OfType<IResourcesProvider>())
                {
                    if (provider.IsResourcesCreated && provider.Resources.TryGetValue(key, out object value))
                    {
                        return value;
                    }
                }
                // Application-level resources are the last fallback; null is returned if the key
                // is found nowhere.
                if (Application.Current?.Resources != null
                    && Application.Current.Resources.TryGetValue(key, out object appValue))
                {
                    return appValue;
                }
                return null;
            }
        }
    }
}
