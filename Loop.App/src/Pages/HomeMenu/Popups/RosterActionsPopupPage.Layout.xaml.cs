/*
 * Builds the roster action sheet popup in code: a translated header, a column of tappable rows, a
 * separator under each row and a white bottom spacer. Each row and its separator bind IsVisible to
 * the same view-model flag. Each row binds its touch command by path, so the rows act on the
 * page's binding context. Styles are looked up in the page's merged dictionary first, then in
 * application resources.
 */
using Loop.App.Animations;
using Loop.App.Styling;
using Loop.App.Utilities;
using Loop.App.ViewModels.Home.Popups;
using Loop.App.Views.Common;
using Rg.Plugins.Popup.Pages;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu.Popups;

public partial class RosterActionsPopupPage : BasePopupPage
{
    /// <summary>
    /// Resources must hold the merged style dictionary before any GetStaticResource call, because
    /// lookups check the page dictionary first.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ResourceDictionary();
        Resources = resources;
        resources.MergedDictionaries.Add(new ActionSheetPopupStyles());
        SetValue(PopupPage.AnimationProperty, new ActionSheetPopupAnimation());

        var container = new StackLayout
        {
            Style = (Style)GetStaticResource("ActionSheetContainerStyle")
        };

        var header = new StackLayout
        {
            Style = (Style)GetStaticResource("ActionSheetHeaderContainerStyle")
        };
        header.Children.Add(new Label
        {
            Style = (Style)GetStaticResource("ActionSheetHeaderLabelStyle"),
            Text = Translate("RosterActions")
        });
        container.Children.Add(header);

        container.Children.Add(CreateMenuItem(
            nameof(RosterActionsPopupViewModel.CanClockInOut),
            nameof(RosterActionsPopupViewModel.ClockInOutCommand),
            null,
            "\uE425",
            "ClockInOut"));
        container.Children.Add(CreateSeparator(nameof(RosterActionsPopupViewModel.CanClockInOut)));

        container.Children.Add(CreateMenuItem(
            nameof(RosterActionsPopupViewModel.CanRequestAnnualLeave),
            nameof(RosterActionsPopupViewModel.RequestAnnualLeaveCommand),
            null,
            "\uEF0F",
            "RequestAnnualLeave"));
        container.Children.Add(CreateSeparator(nameof(RosterActionsPopupViewModel.CanRequestAnnualLeave)));

        container.Children.Add(CreateMenuItem(
            nameof(RosterActionsPopupViewModel.CanRequestStudyLeave),
            nameof(RosterActionsPopupViewModel.RequestStudyLeaveCommand),
            null,
            "\uE80C",
            "RequestStudyLeave"));
        container.Children.Add(CreateSeparator(nameof(RosterActionsPopupViewModel.CanRequestStudyLeave)));

        container.Children.Add(CreateMenuItem(
            nameof(RosterActionsPopupViewModel.CanRequestOtherLeave),
            nameof(RosterActionsPopupViewModel.RequestOtherLeaveCommand),
            null,
            "\uE615",
            "RequestOtherLeave"));
        container.Children.Add(CreateSeparator(nameof(RosterActionsPopupViewModel.CanRequestOtherLeave)));

        container.Children.Add(CreateMenuItem(
            nameof(RosterActionsPopupViewModel.CanRequestDuty),
            nameof(RosterActionsPopupViewModel.SelectOptionByKeyCommand),
            NavigationRoutes.RequestDutyOpenRosters,
            "\uE87D",
            "RequestDutyPopup"));
        container.Children.Add(CreateSeparator(nameof(RosterActionsPopupViewModel.CanRequestDuty)));

        container.Children.Add(CreateMenuItem(
            nameof(RosterActionsPopupViewModel.CanRecordAvailability),
            nameof(RosterActionsPopupViewModel.NavigateToRecordAvailabilityCommand),
            null,
            "\uE614",
            "RecordAvailability"));
        container.Children.Add(CreateSeparator(nameof(RosterActionsPopupViewModel.CanRecordAvailability)));

        container.Children.Add(CreateMenuItem(
            null,
            nameof(RosterActionsPopupViewModel.SelectOptionByKeyCommand),
            NavigationParameterKeys.NeedsRefresh,
            "\uE5D5",
            "RefreshCalendar"));
        container.Children.Add(CreateSeparator(null));

        var bottomSpacer = new BoxView
        {
            BackgroundColor = (Color)GetStaticResource("WhiteColor")
        };
        bottomSpacer.SetValue(VisualElement.HeightRequestProperty, 20d);
        container.Children.Add(bottomSpacer);

        Content = container;
    }

    private StackLayout CreateMenuItem(string visibilityPath, string commandPath, object commandParameter, string icon, string textKey)
    {
        var item = new StackLayout();
        // A null path leaves the row visible, as with the refresh row.
        if (visibilityPath != null)
            item.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
        item.Style = (Style)GetStaticResource("ActionSheetMenuItemContainerStyle");
        item.SetBinding(TouchEffect.CommandProperty, commandPath);
        // Both SelectOptionByKeyCommand rows share one command and differ only by this parameter
        // key.
        if (commandParameter != null)
            item.SetValue(TouchEffect.CommandParameterProperty, commandParameter);
        // Touch feedback uses opacity changes with shared AnimationConfiguration timings instead
        // of native animation.
        item.SetValue(TouchEffect.NativeAnimationProperty, false);
        item.SetValue(TouchEffect.AnimationDurationProperty, AnimationConfiguration.AnimationDuration);
        item.SetValue(TouchEffect.NormalOpacityProperty, AnimationConfiguration.AnimationNormalOpacity);
        item.SetValue(TouchEffect.PressedOpacityProperty, AnimationConfiguration.AnimationPressedOpacity);
        item.SetValue(TouchEffect.DisallowTouchThresholdProperty, AnimationConfiguration.DisallowTouchThreshold);

        var iconLabel = new Label
        {
            Style = (Style)GetStaticResource("ActionSheetMenuItemIconStyle")
        };
        iconLabel.SetValue(Label.TextProperty, icon);
        item.Children.Add(iconLabel);

        item.Children.Add(new Label
        {
            Style = (Style)GetStaticResource("ActionSheetMenuItemLabelStyle"),
            Text = Translate(textKey)
        });

        return item;
    }

    private static ListSeparatorLineView CreateSeparator(string visibilityPath)
    {
        var separator = new ListSeparatorLineView();
        if (visibilityPath != null)
            separator.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
        return separator;
    }

    private static string Translate(string key)
    {
        return (string)new TranslateExtension { Text = key }.ProvideValue(null);
    }

    private object GetStaticResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;
        // Returns null when neither dictionary holds the key or no application is running.
        return Application.Current != null && Application.Current.Resources.TryGetValue(key, out value) ? value : null;
    }
}
