/*
 * Builds the visual tree for one grouped duty entry in code: a stack with no spacing that holds a
 * date header, a duty view and a request button. Each child is bound to properties of the item's
 * binding context. Converters and the button style are found by key, first in the resources of the
 * elements in parentValues and then in the application's. The button's command comes from the
 * element named "Self" in those elements' name scopes.
 */
using Loop.App.Utilities;
using Loop.App.Views.Roster;
using Loop.App.Views.Roster.Duties.PersonalRoster;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RequestDuty
{
	public partial class DutyOverviewPage : BaseContentPage
	{
		private sealed partial class NonEffectiveGroupedDutyTemplate
		{
			internal object LoadDataTemplate()
			{
				var nonEffectiveGroupedDuty = new StackLayout
				{
					StyleId = "NonEffectiveGroupedDuty",
					Spacing = 0
				};
				var nameScope = new NameScope();
				NameScope.SetNameScope(nonEffectiveGroupedDuty, nameScope);
				((INameScope)nameScope).RegisterName("NonEffectiveGroupedDuty", nonEffectiveGroupedDuty);

				var header = new RosterDateHeaderView();
				header.SetBinding(RosterDateHeaderView.IsTitleVisibleProperty, new Binding("IsHeaderVisible"));
				header.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsHeaderVisible"));
				// The translated "Week" text is assigned once when the template loads rather than
				// bound, so it does not follow later changes.
				header.SubTitleSpan1 = (string)((IMarkupExtension)new TranslateExtension { Text = "Week" }).ProvideValue(null);
				header.SetBinding(RosterDateHeaderView.SubTitleSpan2Property, new Binding("SubTitle"));
				header.SetBinding(RosterDateHeaderView.TitleProperty, new Binding("Title",
					converter: (IValueConverter)FindStaticResource("LocalizedLongDateWithDayConverter")));
				nonEffectiveGroupedDuty.Children.Add(header);

				var duty = new NonEffectiveDutyView();
				// The duty view's context becomes RosterItem, so its visibility binding reads
				// BindingContext.RosterItem from the stack instead of from its own context.
				duty.SetBinding(BindableObject.BindingContextProperty, new Binding("RosterItem"));
				duty.SetBinding(VisualElement.IsVisibleProperty, new Binding("BindingContext.RosterItem",
					converter: (IValueConverter)FindStaticResource("ObjectToBoolConverter"),
					source: nonEffectiveGroupedDuty));
				nonEffectiveGroupedDuty.Children.Add(duty);

				var requestButton = new Button();
				// The command is taken from the "Self" element's binding context, while the whole
				// item (".") is passed as the parameter.
				requestButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.RequestSelectedDutyCommand",
					source: FindNamedElement("Self")));
				requestButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
				requestButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFooterVisible"));
				requestButton.Style = (Style)FindStaticResource("RequestDutyButton");
				nonEffectiveGroupedDuty.Children.Add(requestButton);

				return nonEffectiveGroupedDuty;
			}

			/// <summary>
			/// Returns the first non-null match in parentValues order, or null when no scope has
			/// the name.
			/// </summary>
			private object FindNamedElement(string name)
			{
				foreach (var parent in parentValues)
				{
					if (parent is BindableObject bindable && NameScope.GetNameScope(bindable) is INameScope scope)
					{
						var element = scope.FindByName(name);
						if (element != null)
							return element;
					}
				}
				return null;
			}

			/// <summary>
			/// The first element in parentValues whose resources hold the key wins, then the
			/// application's resources; null otherwise, which the callers' casts turn into a null
			/// converter or style.
			/// </summary>
			private object FindStaticResource(string key)
			{
				foreach (var parent in parentValues)
				{
					if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
						return value;
				}
				var application = Application.Current;
				if (application != null && application.Resources != null && application.Resources.TryGetValue(key, out var appValue))
					return appValue;
				return null;
			}
		}
	}
}
