/*
 * Builds the post-options action sheet in code. It merges the action-sheet styles into the page's
 * resources and sets the popup animation. It then stacks a translated header, tappable menu rows
 * each followed by a separator, and a white 20-unit spacer. Each row binds its visibility and tap
 * command by path against the BindingContext, so the view model decides which options appear and
 * what they do.
 */
using Loop.App.Animations;
using Loop.App.Styling;
using Loop.App.Utilities;
using Loop.App.ViewModels.Pages.Popups;
using Loop.App.Views.Common;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Pages.Popups
{
    public partial class PagePostOptionsPopupPage : BasePopupPage
    {
        /// <summary>
        /// Throws InvalidCastException if BindingContext is set to any other type.
        /// </summary>
        public new PagePostOptionsPopupViewModel DataContext
        {
            get => (PagePostOptionsPopupViewModel)BindingContext;
        }

        /// <summary>
        /// Resources must be assigned before any GetStyle call, because lookups search the page
        /// dictionary first.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.MergedDictionaries.Add(new ActionSheetPopupStyles());
            Animation = new ActionSheetPopupAnimation();

            var container = new StackLayout { Style = GetStyle("ActionSheetContainerStyle") };

            var header = new StackLayout { Style = GetStyle("ActionSheetHeaderContainerStyle") };
            header.Children.Add(new Label
            {
                Style = GetStyle("ActionSheetHeaderLabelStyle"),
                Text = Translate("PostActions")
            });
            container.Children.Add(header);

            container.Children.Add(CreateMenuItem("ShowEditOption", "EditPostCommand", "\uE150", "EditPost"));
            container.Children.Add(CreateSeparator("ShowEditOption"));

            container.Children.Add(CreateMenuItem("ShowRemoveOption", "RemovePostCommand", "\uE872", "RemovePost"));
            container.Children.Add(CreateSeparator("ShowRemoveOption"));

            container.Children.Add(CreateMenuItem("ShowReportOption", "ReportPostCommand", "\uE645", "ReportPost"));
            container.Children.Add(CreateSeparator("ShowReportOption"));

            container.Children.Add(CreateMenuItem("ShowIgnoreOption", "IgnorePageCommand", "\uE611", "IgnorePage"));
            container.Children.Add(CreateSeparator("ShowIgnoreOption"));

            container.Children.Add(CreateMenuItem("CanDisablePostCommentsOption", "ToggleCommentingCommand", "\uE0BF", "DisableComments"));
            container.Children.Add(CreateSeparator("CanDisablePostCommentsOption"));

            container.Children.Add(CreateMenuItem("CanEnablePostCommentsOption", "ToggleCommentingCommand", "\uE0BF", "EnableComments"));
            container.Children.Add(CreateSeparator("CanEnablePostCommentsOption"));

            container.Children.Add(CreateMenuItem(null, "CopyTextCommand", null, "CopyableTextInfo"));
            container.Children.Add(CreateSeparator(null));

            container.Children.Add(new BoxView
            {
                BackgroundColor = (Color)GetStaticResource("WhiteColor"),
                HeightRequest = 20d
            });

            Content = container;
        }

        private StackLayout CreateMenuItem(string visibilityPath, string commandPath, string icon, string textKey)
        {
            var item = new StackLayout { Style = GetStyle("ActionSheetMenuItemContainerStyle") };
            // A null path leaves the row always visible, as the copy-text row relies on.
            if (visibilityPath != null)
            {
                item.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
            }

            var tapGesture = new TapGestureRecognizer();
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            item.GestureRecognizers.Add(tapGesture);

            // A null icon gives a text-only row.
            if (icon != null)
            {
                item.Children.Add(new Label
                {
                    Style = GetStyle("ActionSheetMenuItemIconStyle"),
                    Text = icon
                });
            }

            item.Children.Add(new Label
            {
                Style = GetStyle("ActionSheetMenuItemLabelStyle"),
                Text = Translate(textKey)
            });

            return item;
        }

        private static ListSeparatorLineView CreateSeparator(string visibilityPath)
        {
            var separator = new ListSeparatorLineView();
            if (visibilityPath != null)
            {
                separator.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
            }
            return separator;
        }

        private Style GetStyle(string key)
        {
            return (Style)GetStaticResource(key);
        }

        private object GetStaticResource(string key)
        {
            // Checks the page dictionary first, then the application's; an unknown key yields
            // null, and GetStyle passes that null on as the style.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }

        private static string Translate(string key)
        {
            // ProvideValue receives a null service provider.
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }
    }
}
