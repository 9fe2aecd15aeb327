/*
 * Builds the visual tree for one pending-request group item: a stack holding a date header, a duty
 * view and a request button, each driven by bindings to the item's binding context.
 * LoadDataTemplate creates and binds the controls, using FindResource for converters and styles
 * and FindReference for the command's source element. Both helpers walk parentValues in order and
 * throw KeyNotFoundException when nothing matches, so a missing key fails while the item loads.
 */
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

using Loop.App.Utilities;
using Loop.App.Views.Roster;
using Loop.App.Views.Roster.Duties.PersonalRoster;

namespace Loop.App.Pages.RequestDuty
{
	public partial class DutyOverviewPage : Loop.App.Pages.BaseContentPage
	{
		private sealed partial class PendingRequestGroupedDutyTemplate
		{
			internal object LoadDataTemplate()
			{
				StackLayout stackLayout = new StackLayout();
				NameScope nameScope = new NameScope();
				// The stack gets a fresh name scope, so the name registered next belongs to this
				// item's scope only.
				NameScope.SetNameScope(stackLayout, nameScope);
				((INameScope)nameScope).RegisterName("PendingRequestGroupedDuty", stackLayout);
				if (stackLayout.StyleId == null)
				{
					stackLayout.StyleId = "PendingRequestGroupedDuty";
				}
				stackLayout.Spacing = 0d;

				RosterDateHeaderView rosterDateHeaderView = new RosterDateHeaderView();
				rosterDateHeaderView.SetBinding(RosterDateHeaderView.IsTitleVisibleProperty, "IsHeaderVisible");
				rosterDateHeaderView.SetBinding(VisualElement.IsVisibleProperty, "IsHeaderVisible");
				// The first subtitle span is translated once here and set as a plain string, so
				// unlike the other header values it is not bound.
				rosterDateHeaderView.SubTitleSpan1 = (string)((IMarkupExtension)new TranslateExtension { Text = "Week" }).ProvideValue(null);
				rosterDateHeaderView.SetBinding(RosterDateHeaderView.SubTitleSpan2Property, "SubTitle");
				rosterDateHeaderView.SetBinding(RosterDateHeaderView.TitleProperty, new Binding("Title", converter: (IValueConverter)FindResource("LocalizedLongDateWithDayConverter")));
				stackLayout.Children.Add(rosterDateHeaderView);

				PendingRequestDutyView pendingRequestDutyView = new PendingRequestDutyView();
				pendingRequestDutyView.SetBinding(BindableObject.BindingContextProperty, "RosterItem");
				// Visibility reads RosterItem through the stack's binding context, because after
				// the line above this view's own context is RosterItem itself.
				pendingRequestDutyView.SetBinding(VisualElement.IsVisibleProperty, new Binding("BindingContext.RosterItem", converter: (IValueConverter)FindResource("ObjectToBoolConverter"), source: stackLayout));
				stackLayout.Children.Add(pendingRequestDutyView);

				Button button = new Button();
				// The command comes from the element named "Self" in a parent's name scope, while
				// the next line passes the group item as the parameter.
				button.SetBinding(Button.CommandProperty, new Binding("BindingContext.RequestSelectedDutyCommand", source: FindReference("Self")));
				button.SetBinding(Button.CommandParameterProperty, ".");
				button.SetBinding(VisualElement.IsVisibleProperty, "IsFooterVisible");
				button.Style = (Style)FindResource("RequestDutyButton");
				stackLayout.Children.Add(button);

				return stackLayout;
			}

			private object FindResource(string key)
			{
				object value;
				foreach (object parent in parentValues)
				{
					// The first parent whose resources hold the key wins; application resources
					// are only consulted after every parent misses.
					if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out value))
					{
						return value;
					}
				}
				if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				{
					return value;
				}
				throw new KeyNotFoundException("StaticResource not found for key " + key);
			}

			private object FindReference(string name)
			{
				foreach (object parent in parentValues)
				{
					if (parent is BindableObject bindable)
					{
						INameScope scope = NameScope.GetNameScope(bindable);
						// Parents with no name scope give null here and are skipped.
						object found = scope?.FindByName(name);
						if (found != null)
						{
							return found;
						}
					}
				}
				throw new KeyNotFoundException("Can not find the object referenced by " + name);
			}
		}
	}
}
