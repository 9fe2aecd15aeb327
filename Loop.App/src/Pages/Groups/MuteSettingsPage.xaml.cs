/*
 * Builds the mute-settings screen entirely in code: a title bar with Cancel and Save, two switches
 * for muting weekends and weekdays, and a pair of start/end time pickers. Shared style
 * dictionaries are merged into the page resources first, then page-local styles are created and
 * looked up by key through FindResource as each control is configured. Every data binding except
 * the visibility ones uses a plain path, so it resolves against whatever BindingContext the page
 * inherits. The weekday switch drives the pickers' visibility directly, and each picker's
 * PropertyChanged event is forwarded to a command with the picker itself as the parameter.
 */
using Loop.App.Controls;
using Loop.App.Styling;
using Loop.App.Views.Common;
using Loop.Framework.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Groups
{
	public partial class MuteSettingsPage : BaseContentPage
	{
		/// <summary>
		/// Created and named in InitializeComponent; SwitchWeekdays also acts as the binding source
		/// that shows or hides both time pickers and their labels.
		/// </summary>
		Switch SwitchWeekend;
		Switch SwitchWeekdays;
		CustomTimePicker PickerStart;
		CustomTimePicker PickerEnd;
		/// <summary>
		/// Spans the bottom row and is visible only while the bound IsValid value is false.
		/// </summary>
		Label ValidationMessageLabel;

		public MuteSettingsPage ()
		{
			// All views, styles and name registrations are built here, so every field is null
			// until this call returns.
			InitializeComponent ();
		}

		void InitializeComponent ()
		{
			// Each StyleId matches the name the control is registered under in the name scope
			// below.
			SwitchWeekend = new Switch { StyleId = "SwitchWeekend" };
			SwitchWeekdays = new Switch { StyleId = "SwitchWeekdays" };
			PickerStart = new CustomTimePicker { StyleId = "PickerStart" };
			PickerEnd = new CustomTimePicker { StyleId = "PickerEnd" };
			ValidationMessageLabel = new Label { StyleId = "ValidationMessageLabel" };

			// Reuses a scope already attached to the page if there is one, so names registered
			// elsewhere on it are kept.
			INameScope nameScope = NameScope.GetNameScope (this) ?? new NameScope ();
			NameScope.SetNameScope (this, nameScope);
			nameScope.RegisterName ("SwitchWeekend", SwitchWeekend);
			nameScope.RegisterName ("SwitchWeekdays", SwitchWeekdays);
			nameScope.RegisterName ("PickerStart", PickerStart);
			nameScope.RegisterName ("PickerEnd", PickerEnd);
			nameScope.RegisterName ("ValidationMessageLabel", ValidationMessageLabel);

			// Merged before the local styles because their setters fetch fonts and colours by key,
			// which may live in these dictionaries or in application resources.
			var sharedStyles = new ResourceDictionary ();
			sharedStyles.MergedDictionaries.Add (new RegistrationStyles ());
			sharedStyles.MergedDictionaries.Add (new ElementStyles ());
			Resources.Add (sharedStyles);

			// Each style is added to Resources before any control fetches it by key further down;
			// a missing key would make FindResource return null and the control would get no
			// style.
			var togglesLabel = new Style (typeof (Label));
			togglesLabel.Setters.Add (new Setter { Property = Label.FontFamilyProperty, Value = FindResource ("InterSemiBold") });
			togglesLabel.Setters.Add (new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize (NamedSize.Body, typeof (Label)) });
			togglesLabel.Setters.Add (new Setter { Property = Label.TextColorProperty, Value = Color.Black });
			// Thickness order is left, top, right, bottom; the 25 left inset matches PickersLabel
			// so toggle and picker captions line up.
			togglesLabel.Setters.Add (new Setter { Property = View.MarginProperty, Value = new Thickness (25.0, 0.0, 5.0, 0.0) });
			Resources.Add ("TogglesLabel", togglesLabel);

			var pickersLabel = new Style (typeof (Label));
			pickersLabel.Setters.Add (new Setter { Property = Label.FontFamilyProperty, Value = FindResource ("InterRegular") });
			pickersLabel.Setters.Add (new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize (NamedSize.Subtitle, typeof (Label)) });
			pickersLabel.Setters.Add (new Setter { Property = Label.TextColorProperty, Value = Color.Black });
			pickersLabel.Setters.Add (new Setter { Property = View.MarginProperty, Value = new Thickness (25.0, 0.0, 0.0, 0.0) });
			Resources.Add ("PickersLabel", pickersLabel);

			var switchStyle = new Style (typeof (Switch));
			switchStyle.Setters.Add (new Setter { Property = View.MarginProperty, Value = new Thickness (0.0, 0.0, 25.0, 0.0) });
			switchStyle.Setters.Add (new Setter { Property = Switch.OnColorProperty, Value = FindResource ("LightGreen") });
			switchStyle.Setters.Add (new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.EndAndExpand });
			switchStyle.Setters.Add (new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Start });
			// The VisualStateManager moves a Switch into the On or Off state as it toggles, so the
			// thumb colour follows the switch value.
			var onState = new VisualState { Name = "On" };
			onState.Setters.Add (new Setter { Property = Switch.ThumbColorProperty, Value = FindResource ("SwitchGreen") });
			var offState = new VisualState { Name = "Off" };
			offState.Setters.Add (new Setter { Property = Switch.ThumbColorProperty, Value = FindResource ("LighterGreyColor") });
			var commonStates = new VisualStateGroup ();
			commonStates.States.Add (onState);
			commonStates.States.Add (offState);
			var visualStateGroups = new VisualStateGroupList ();
			visualStateGroups.Add (commonStates);
			// Also registered in the name scope under "CommonStates" so the group list can be
			// found by name.
			nameScope.RegisterName ("CommonStates", visualStateGroups);
			switchStyle.Setters.Add (new Setter { Property = VisualStateManager.VisualStateGroupsProperty, Value = visualStateGroups });
			Resources.Add ("SwitchStyle", switchStyle);

			// Targets TimePicker, so it can be applied to the CustomTimePicker fields, which are
			// assigned a TimePicker type in the fields above.
			var pickerStyle = new Style (typeof (TimePicker));
			pickerStyle.Setters.Add (new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.EndAndExpand });
			pickerStyle.Setters.Add (new Setter { Property = TimePicker.FontFamilyProperty, Value = FindResource ("InterSemiBold") });
			pickerStyle.Setters.Add (new Setter { Property = TimePicker.FontSizeProperty, Value = Device.GetNamedSize (NamedSize.Subtitle, typeof (TimePicker)) });
			pickerStyle.Setters.Add (new Setter { Property = TimePicker.TextColorProperty, Value = FindResource ("Grey") });
			pickerStyle.Setters.Add (new Setter { Property = View.MarginProperty, Value = new Thickness (0.0, 3.0, 35.0, 0.0) });
			Resources.Add ("PickerStyle", pickerStyle);

			var grid = new Grid ();
			// The 7* and 3* columns split the width 70/30; on a 350-unit-wide page that gives 245
			// for labels and 105 for the controls.
			grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (7, GridUnitType.Star) });
			grid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (3, GridUnitType.Star) });
			grid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (50) });
			grid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (40) });
			grid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (40) });
			grid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (25) });
			grid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (25) });
			// Rows 0 to 4 are fixed at 50, 40, 40, 25 and 25 units, and this star row takes all
			// remaining height for the validation, activity and offline views.
			grid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Star });

			var titleView = new CustomTitleView ();
			Grid.SetColumnSpan (titleView, 2);
			Grid.SetRow (titleView, 0);
			titleView.Title = Translate ("MuteSettings");

			var cancelButton = new Button ();
			cancelButton.SetValue (Xamarin.Forms.AutomationProperties.NameProperty, Loop.App.Utilities.AutomationProperties.BackButton);
			// Cancel and Save both bind by command name, so they work only if the inherited
			// BindingContext exposes BaseNavigateBackCommand and SaveCommand.
			cancelButton.SetBinding (Button.CommandProperty, "BaseNavigateBackCommand");
			cancelButton.Style = (Style)FindResource ("CustomTitleViewButtonStyle");
			cancelButton.Text = Translate ("Cancel");
			titleView.SetValue (CustomTitleView.LeadingViewProperty, cancelButton);

			var saveButton = new Button ();
			saveButton.SetBinding (Button.CommandProperty, "SaveCommand");
			saveButton.Style = (Style)FindResource ("CustomTitleViewButtonStyle");
			saveButton.Text = Translate ("Save");
			titleView.SetValue (CustomTitleView.TrailingViewProperty, saveButton);
			grid.Children.Add (titleView);

			var weekendsLabel = new Label ();
			Grid.SetColumn (weekendsLabel, 0);
			Grid.SetRow (weekendsLabel, 1);
			weekendsLabel.Style = (Style)FindResource ("TogglesLabel");
			weekendsLabel.Text = Translate ("Weekends");
			grid.Children.Add (weekendsLabel);

			Grid.SetColumn (SwitchWeekend, 1);
			Grid.SetRow (SwitchWeekend, 1);
			// IsToggled binds two-way by default, so flipping the switch writes AreWeekendsMuted
			// back to the binding source.
			SwitchWeekend.SetBinding (Switch.IsToggledProperty, "AreWeekendsMuted");
			SwitchWeekend.Style = (Style)FindResource ("SwitchStyle");
			grid.Children.Add (SwitchWeekend);

			var weekdaysLabel = new Label ();
			Grid.SetColumn (weekdaysLabel, 0);
			Grid.SetRow (weekdaysLabel, 2);
			weekdaysLabel.Style = (Style)FindResource ("TogglesLabel");
			weekdaysLabel.Text = Translate ("Weekdays");
			grid.Children.Add (weekdaysLabel);

			Grid.SetColumn (SwitchWeekdays, 1);
			Grid.SetRow (SwitchWeekdays, 2);
			SwitchWeekdays.SetBinding (Switch.IsToggledProperty, "AreWeekdaysMuted");
			SwitchWeekdays.Style = (Style)FindResource ("SwitchStyle");
			grid.Children.Add (SwitchWeekdays);

			var startTimeLabel = new Label ();
			Grid.SetColumn (startTimeLabel, 0);
			Grid.SetRow (startTimeLabel, 3);
			// Bound to the weekday switch itself rather than the view model, so the start-time row
			// hides the moment weekdays are unmuted, whether or not that change has reached the
			// view model.
			startTimeLabel.SetBinding (VisualElement.IsVisibleProperty, new Binding ("IsToggled", source: SwitchWeekdays));
			startTimeLabel.Style = (Style)FindResource ("PickersLabel");
			startTimeLabel.Text = Translate ("StartTime");
			grid.Children.Add (startTimeLabel);

			Grid.SetColumn (PickerStart, 1);
			Grid.SetRow (PickerStart, 3);
			PickerStart.SetBinding (VisualElement.IsVisibleProperty, new Binding ("IsToggled", source: SwitchWeekdays));
			PickerStart.Style = (Style)FindResource ("PickerStyle");
			// TimePicker.Time binds two-way by default, so a picked time is written back to
			// StartTimeWeekDay.
			PickerStart.SetBinding (TimePicker.TimeProperty, "StartTimeWeekDay");
			var startTimeBehavior = new EventToCommandBehavior ();
			startTimeBehavior.SetBinding (EventToCommandBehavior.CommandProperty, "StartTimeSelectedCommand");
			startTimeBehavior.SetValue (EventToCommandBehavior.CommandParameterProperty, PickerStart);
			// A BindableObject raises PropertyChanged for any property, not only Time, so the
			// command can run for changes such as IsVisible too.
			startTimeBehavior.SetValue (EventToCommandBehavior.EventNameProperty, "PropertyChanged");
			PickerStart.Behaviors.Add (startTimeBehavior);
			// Twelve-hour clock with an AM/PM designator; 13:05 is shown as 01:05 PM.
			PickerStart.Format = "hh:mm tt";
			grid.Children.Add (PickerStart);

			var endTimeLabel = new Label ();
			Grid.SetColumn (endTimeLabel, 0);
			Grid.SetRow (endTimeLabel, 4);
			endTimeLabel.SetBinding (VisualElement.IsVisibleProperty, new Binding ("IsToggled", source: SwitchWeekdays));
			endTimeLabel.Style = (Style)FindResource ("PickersLabel");
			endTimeLabel.Text = Translate ("EndTime");
			grid.Children.Add (endTimeLabel);

			Grid.SetColumn (PickerEnd, 1);
			Grid.SetRow (PickerEnd, 4);
			PickerEnd.SetBinding (VisualElement.IsVisibleProperty, new Binding ("IsToggled", source: SwitchWeekdays));
			PickerEnd.Style = (Style)FindResource ("PickerStyle");
			PickerEnd.SetBinding (TimePicker.TimeProperty, "EndTimeWeekDay");
			var endTimeBehavior = new EventToCommandBehavior ();
			endTimeBehavior.SetBinding (EventToCommandBehavior.CommandProperty, "EndTimeSelectedCommand");
			endTimeBehavior.SetValue (EventToCommandBehavior.CommandParameterProperty, PickerEnd);
			endTimeBehavior.SetValue (EventToCommandBehavior.EventNameProperty, "PropertyChanged");
			PickerEnd.Behaviors.Add (endTimeBehavior);
			// Same format as the start picker so both times read alike.
			PickerEnd.Format = "hh:mm tt";
			grid.Children.Add (PickerEnd);

			Grid.SetColumnSpan (ValidationMessageLabel, 2);
			Grid.SetRow (ValidationMessageLabel, 5);
			// InverseBoolConverter flips IsValid, so the label shows only when validation fails;
			// the converter must be present in page or application resources.
			ValidationMessageLabel.SetBinding (VisualElement.IsVisibleProperty, new Binding ("IsValid", converter: (IValueConverter)FindResource ("InverseBoolConverter")));
			ValidationMessageLabel.Style = (Style)FindResource ("ValidationMessageLabelStyle");
			ValidationMessageLabel.SetBinding (Label.TextProperty, "ValidationMessage");
			grid.Children.Add (ValidationMessageLabel);

			// Shares row 5 with the validation label; a Grid draws later children above earlier
			// ones in the same cell, so this sits over the label and under the offline view.
			var activityIndicator = new ActivityIndicator ();
			Grid.SetColumnSpan (activityIndicator, 2);
			Grid.SetRow (activityIndicator, 5);
			grid.Children.Add (activityIndicator);

			var offlineMessageView = new OfflineMessageView ();
			Grid.SetColumnSpan (offlineMessageView, 2);
			Grid.SetRow (offlineMessageView, 5);
			grid.Children.Add (offlineMessageView);

			// Assigning the grid as Content happens last, after every child and binding has been
			// configured.
			Content = grid;
		}

		/// <summary>
		/// Checks the page's own Resources, including the merged shared dictionaries, before
		/// Application.Current resources, and returns null if neither has the key or no application
		/// exists.
		/// </summary>
		object FindResource (string key)
		{
			if (Resources.TryGetValue (key, out var value))
				return value;
			if (Application.Current != null && Application.Current.Resources.TryGetValue (key, out value))
				return value;
			return null;
		}

		/// <summary>
		/// Calls the translation markup extension directly with the key as its Text and no service
		/// provider, then casts the result to string.
		/// </summary>
		static string Translate (string key)
		{
			var extension = new Loop.App.Utilities.TranslateExtension { Text = key };
			return (string)((IMarkupExtension)extension).ProvideValue (null);
		}
	}
}
