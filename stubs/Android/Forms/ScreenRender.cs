// The text screen's view of the Forms tree: one line per visible view that shows something, with
// what a tap or typing does to it (see Screen).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.App;
using Rg.Plugins.Popup.Pages;

namespace Xamarin.Forms.Platform.Android
{
    public static partial class Screen
    {
        private static readonly ConditionalWeakTable<ItemsView, Dictionary<object, (DataTemplate Template, View View)>> itemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, (DataTemplate, View)>>();
        private static readonly List<Action> refreshers = new List<Action>();

        /// <summary>The app's tab badge (the attached BadgeText of its TabBadge), drawn on the tab.</summary>
        private static readonly Lazy<BindableProperty> TabBadgeText = new Lazy<BindableProperty>(() => global::Android.Runtime.LoadedTypes.All()
            .Where(t => t.Name == "TabBadge").Select(t => t.GetField("BadgeTextProperty")?.GetValue(null)).OfType<BindableProperty>().FirstOrDefault());

        private static List<Line> Render()
        {
            var lines = new List<Line>();
            refreshers.Clear();
            foreach (var notification in NotificationManager.Posted)
            {
                lines.Add(new Line { Text = $"notification: {notification.Title} | {notification.Text}", Tap = notification.Open });
            }

            var activity = ActivityHost.Top;
            Dialog dialog;
            lock (dialogs)
            {
                dialog = dialogs.LastOrDefault();
            }
            if (activity == null)
            {
                lines.Add(new Line { Text = "(home screen: the app is closed)" });
            }
            else if (dialog != null)
            {
                RenderDialog(dialog, lines);
            }
            else if ((activity as FormsAppCompatActivity)?.FormsApplication != null && TopPopup() is PopupPage popup)
            {
                KeepPagesInStep();
                RenderPopup(popup, lines);
            }
            else if ((activity as FormsAppCompatActivity)?.FormsApplication is Application app)
            {
                KeepPagesInStep();
                var pages = PageChain(app).ToList();
                if (pages.Count > 0)
                {
                    EnablePlatform(pages[0]);
                    pages[0].ForceLayout();
                    lines.Add(new Line { Text = "== " + string.Join(" > ", pages.Select(Describe)) + " ==" });
                    RenderPage(pages[0], 0, lines);
                }
                else
                {
                    lines.Add(new Line { Text = "(blank: the app shows no page yet)" });
                }
            }
            else
            {
                lines.Add(new Line { Text = $"({activity.GetType().Name})" });
            }

            lock (toasts)
            {
                toasts.RemoveAll(t => t.Until < DateTime.UtcNow);
                lines.AddRange(toasts.Select(t => new Line { Text = "toast: " + t.Text }));
            }

            var number = 0;
            foreach (var line in lines.Where(l => l.Tap != null || l.Type != null).OrderBy(l => l.NumberedLast))
            {
                line.Number = ++number;
            }
            return lines;
        }

        private static string Describe(Page page) => string.IsNullOrEmpty(page.Title) ? page.GetType().Name : $"{page.Title} ({page.GetType().Name})";

        private static void RenderDialog(Dialog dialog, List<Line> lines)
        {
            lines.Add(new Line { Text = "== dialog" + (string.IsNullOrEmpty(dialog.Title) ? string.Empty : ": " + Flat(dialog.Title)) + " ==" });
            if (!string.IsNullOrEmpty(dialog.Message))
            {
                lines.Add(new Line { Text = Flat(dialog.Message) });
            }
            if (dialog.HasInput)
            {
                lines.Add(new Line { Text = string.IsNullOrEmpty(dialog.Input) ? $"{dialog.InputHint}: ___" : $"\"{dialog.Input}\"", Type = text => dialog.Input = text });
            }
            foreach (var (label, choose) in dialog.Choices)
            {
                lines.Add(new Line { Text = $"[{Flat(label)}]", Tap = choose });
            }
        }

        private static void RenderPage(Page page, int depth, List<Line> lines)
        {
            foreach (var item in page.ToolbarItems)
            {
                var controller = (IMenuItemController)item;
                lines.Add(new Line { Depth = depth, Text = $"toolbar: {Flat(item.Text ?? Source(item.IconImageSource))}", Tap = controller.IsEnabled ? controller.Activate : null });
            }
            switch (page)
            {
                case NavigationPage navigation:
                    if (navigation.CurrentPage is Page current)
                    {
                        if (NavigationPage.GetTitleView(current) is View titleView)
                        {
                            RenderView(titleView, depth, lines);
                        }
                        RenderPage(current, depth, lines);
                    }
                    break;
                case TabbedPage tabbed:
                    foreach (var tab in tabbed.Children)
                    {
                        var selected = tab == tabbed.CurrentPage;
                        var badge = TabBadgeText.Value == null ? null : tab.GetValue(TabBadgeText.Value) as string;
                        lines.Add(new Line { Depth = depth, Text = $"tab: {Flat(tab.Title)}{(string.IsNullOrEmpty(badge) ? string.Empty : $" [{badge}]")}{(selected ? " (selected)" : string.Empty)}", Tap = selected ? null : () => tabbed.CurrentPage = tab });
                    }
                    if (tabbed.CurrentPage != null)
                    {
                        RenderPage(tabbed.CurrentPage, depth, lines);
                    }
                    break;
                case FlyoutPage flyout:
                    lines.Add(new Line { Depth = depth, Text = flyout.IsPresented ? "menu (open)" : "menu", Tap = () => flyout.IsPresented = !flyout.IsPresented });
                    // Only one side of the page is drawn: the flyout while it is presented,
                    // otherwise the detail. A split layout on a wide screen, which on the platform
                    // shows both sides at once, is still drawn one side at a time.
                    RenderPage(flyout.IsPresented ? flyout.Flyout : flyout.Detail, depth, lines);
                    break;
                case IPageContainer<Page> container when container.CurrentPage != null:
                    RenderPage(container.CurrentPage, depth, lines);
                    break;
                default:
                    if (page.IsBusy)
                    {
                        lines.Add(new Line { Depth = depth, Text = "(busy...)" });
                    }
                    foreach (var child in ((IElementController)page).LogicalChildren.OfType<View>())
                    {
                        RenderView(child, depth, lines);
                    }
                    break;
            }
        }

        private static void RenderView(View view, int depth, List<Line> lines)
        {
            if (!view.IsVisible)
            {
                return;
            }

            var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            // Every tap recognizer on the view fires once per tap of the line, whatever its
            // NumberOfTapsRequired; in Xamarin.Forms, a recognizer that asks for two taps only
            // fires on a double tap.
            Action tapGesture = taps.Count == 0 || !view.IsEnabled ? null : () => taps.ForEach(t => t.SendTapped(view));
            var line = ThroughRenderer(view, Describe(view));
            if (line != null)
            {
                line.Depth = depth;
                line.Tap ??= tapGesture;
                lines.Add(line);
                if (view is Label label && label.FormattedText != null)
                {
                    foreach (var span in label.FormattedText.Spans.Where(s => s.GestureRecognizers.OfType<TapGestureRecognizer>().Any()))
                    {
                        var spanTaps = span.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
                        lines.Add(new Line { Depth = depth + 1, Text = "link: " + Flat(span.Text), Tap = () => spanTaps.ForEach(t => t.SendTapped(label)) });
                    }
                }
            }
            else if (tapGesture != null)
            {
                lines.Add(new Line { Depth = depth, Text = ">", Tap = tapGesture });
                depth++;
            }

            switch (view)
            {
                case ListView listView:
                    RenderListView(listView, depth, lines);
                    return;
                case ItemsView itemsView:
                    RenderItemsView(itemsView, depth, lines);
                    return;
                case RefreshView refreshView:
                    if (refreshView.IsRefreshing)
                    {
                        lines.Add(new Line { Depth = depth, Text = "(refreshing...)" });
                    }
                    else if (refreshView.IsEnabled)
                    {
                        refreshers.Add(() => refreshView.IsRefreshing = true);
                    }
                    break;
                case SwipeView swipeView:
                    foreach (var item in swipeView.LeftItems.Concat(swipeView.RightItems).Concat(swipeView.TopItems).Concat(swipeView.BottomItems).OfType<SwipeItem>().Where(i => i.IsVisible))
                    {
                        lines.Add(new Line { Depth = depth, Text = "swipe: " + Flat(item.Text), Tap = item.OnInvoked });
                    }
                    break;
            }

            if (line == null || view is Layout || view is ContentView || view is ScrollView)
            {
                foreach (var child in ((IElementController)view).LogicalChildren.OfType<View>())
                {
                    RenderView(child, depth, lines);
                }
            }

            // A swipe across the view, one line a direction its swipe gesture recognizers take; each recognizer of that direction gets it.
            // The lines are numbered last, so the numbers of the view's content and what follows stay as they were.
            var swipes = view.IsEnabled ? view.GestureRecognizers.OfType<SwipeGestureRecognizer>().ToList() : new List<SwipeGestureRecognizer>();
            foreach (var direction in new[] { SwipeDirection.Left, SwipeDirection.Right, SwipeDirection.Up, SwipeDirection.Down }.Where(d => swipes.Any(s => s.Direction.HasFlag(d))))
            {
                lines.Add(new Line { Depth = depth, Text = "swipe: " + direction.ToString().ToLowerInvariant(), NumberedLast = true, Tap = () => swipes.Where(s => s.Direction.HasFlag(direction)).ToList().ForEach(s => s.SendSwiped(view, direction)) });
            }
        }

        /// <summary>The line a view shows, with what tapping and typing do, or null for a view that shows nothing itself.</summary>
        private static Line Describe(View view)
        {
            switch (view)
            {
                case Label label:
                    var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                    return string.IsNullOrWhiteSpace(text) ? null : new Line { Text = Flat(Transform(text, label.TextTransform)) };
                case Button button:
                    var caption = string.IsNullOrEmpty(button.Text) ? Source(button.ImageSource) : Transform(button.Text, button.TextTransform);
                    // A tap here calls only SendClicked, so Clicked is raised but Pressed and
                    // Released are not, whereas a touch on an Android button raises Pressed, then
                    // Released, then Clicked; handlers on Pressed or Released never run from this
                    // screen.
                    return new Line { Text = $"[{Flat(caption)}]" + Disabled(button), Tap = button.IsEnabled ? button.SendClicked : null };
                case ImageButton imageButton:
                    return new Line { Text = $"[{Source(imageButton.Source)}]" + Disabled(imageButton), Tap = imageButton.IsEnabled ? imageButton.SendClicked : null };
                case Entry entry:
                    return TextField(entry, entry.Placeholder, entry.IsPassword, entry.SendCompleted);
                case SearchBar searchBar:
                    return TextField(searchBar, searchBar.Placeholder, false, searchBar.OnSearchButtonPressed);
                case Editor editor:
                    return TextField(editor, editor.Placeholder, false, editor.SendCompleted);
                case Switch toggle:
                    return new Line { Text = "switch: " + (toggle.IsToggled ? "on" : "off") + Disabled(toggle), Tap = toggle.IsEnabled ? () => toggle.IsToggled = !toggle.IsToggled : null };
                case CheckBox checkBox:
                    return new Line { Text = (checkBox.IsChecked ? "[x]" : "[ ]") + Disabled(checkBox), Tap = checkBox.IsEnabled ? () => checkBox.IsChecked = !checkBox.IsChecked : null };
                case RadioButton radio:
                    return new Line { Text = (radio.IsChecked ? "(o) " : "( ) ") + Flat(radio.Content?.ToString()) + Disabled(radio), Tap = radio.IsEnabled ? () => radio.IsChecked = true : null };
                case Picker picker:
                    return new Line
                    {
                        Text = $"picker {Flat(picker.Title)}: {Flat(picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "___")}" + Disabled(picker),
                        Tap = picker.IsEnabled ? () => ShowPicker(picker) : null,
                        Type = picker.IsEnabled ? text => picker.SelectedIndex = picker.Items.IndexOf(text) : null,
                    };
                case DatePicker datePicker:
                    return new Line
                    {
                        Text = "date: " + datePicker.Date.ToString(string.IsNullOrEmpty(datePicker.Format) ? "d" : datePicker.Format, CultureInfo.CurrentCulture) + Disabled(datePicker),
                        Type = datePicker.IsEnabled ? text => datePicker.Date = DateTime.Parse(text, CultureInfo.InvariantCulture).Date : null,
                    };
                case TimePicker timePicker:
                    return new Line
                    {
                        Text = "time: " + DateTime.Today.Add(timePicker.Time).ToString(string.IsNullOrEmpty(timePicker.Format) ? "t" : timePicker.Format, CultureInfo.CurrentCulture) + Disabled(timePicker),
                        Type = timePicker.IsEnabled ? text => timePicker.Time = TimeSpan.Parse(text, CultureInfo.InvariantCulture) : null,
                    };
                case Slider slider:
                    // A typed number sets Value in one step, so DragStarted and DragCompleted are
                    // never raised, unlike a drag of the thumb on a device.
                    return new Line { Text = $"slider: {slider.Value:0.##}", Type = slider.IsEnabled ? text => slider.Value = double.Parse(text, CultureInfo.InvariantCulture) : null };
                case Stepper stepper:
                    // A typed number sets Value directly, so it need not be a step of Increment
                    // away from the old value, while the stepper's buttons on the platform only
                    // move it by Increment.
                    return new Line { Text = $"stepper: {stepper.Value:0.##}", Type = stepper.IsEnabled ? text => stepper.Value = double.Parse(text, CultureInfo.InvariantCulture) : null };
                case Image image:
                    return image.Source == null ? null : new Line { Text = "image: " + Source(image.Source) };
                case ActivityIndicator indicator:
                    return indicator.IsRunning ? new Line { Text = "(loading...)" } : null;
                case ProgressBar progress:
                    return new Line { Text = $"progress: {progress.Progress:P0}" };
                case WebView web:
                    return new Line { Text = "web: " + (web.Source is UrlWebViewSource url ? url.Url : web.Source?.GetType().Name) };
                default:
                    return null;
            }
        }

        private static Line TextField(InputView field, string placeholder, bool password, Action returnKey)
        {
            var shown = string.IsNullOrEmpty(field.Text) ? "___" : "\"" + (password ? new string('*', field.Text.Length) : Flat(field.Text)) + "\"";
            // Typing sets Text once with the whole string, so TextChanged fires a single time,
            // where on Android the text changes with each key. Text longer than MaxLength is cut,
            // as the Android entry's length limit would cut it. For example, with MaxLength 3,
            // typing "abcdef" sets Text to "abc".
            return new Line
            {
                Text = (string.IsNullOrEmpty(placeholder) ? "text" : Flat(placeholder)) + ": " + shown + Disabled(field) + (field.IsReadOnly ? " (read only)" : string.Empty),
                Tap = field.IsEnabled ? returnKey : null,
                Type = field.IsEnabled && !field.IsReadOnly ? text => field.Text = field.MaxLength >= 0 && text.Length > field.MaxLength ? text.Substring(0, field.MaxLength) : text : null,
            };
        }

        private static void ShowPicker(Picker picker)
        {
            var dialog = new Dialog { Title = picker.Title };
            dialog.Cancel = () => CloseDialog(dialog);
            for (var index = 0; index < picker.Items.Count; index++)
            {
                var chosen = index;
                dialog.Choices.Add((picker.Items[index], () =>
                {
                    CloseDialog(dialog);
                    picker.SelectedIndex = chosen;
                }));
            }
            ShowDialog(dialog);
        }

        private static void RenderItemsView(ItemsView itemsView, int depth, List<Line> lines)
        {
            var views = itemViews.GetOrCreateValue(itemsView);
            var used = new HashSet<View>();
            View Build(object item, DataTemplate template, object key)
            {
                if (template is DataTemplateSelector selector)
                {
                    template = selector.SelectTemplate(item, itemsView);
                }
                if (item is View itemView)
                {
                    // A header, footer or empty view given as a view is the items view's logical
                    // child, as the renderers make it, so it binds to the items view's context.
                    if (itemView.Parent == null)
                    {
                        BindableObject.SetInheritedBindingContext(itemView, itemsView.BindingContext);
                        itemsView.AddLogicalChild(itemView);
                    }
                    return itemView;
                }
                if (template == null)
                {
                    return item == null ? null : new Label { Text = item.ToString() };
                }
                if (!views.TryGetValue(key, out var built) || built.Template != template)
                {
                    var content = template.CreateContent();
                    var view = content as View ?? (content as ViewCell)?.View;
                    if (view == null)
                    {
                        return null;
                    }
                    view.BindingContext = item;
                    itemsView.AddLogicalChild(view);
                    built = (template, view);
                    views[key] = built;
                }
                used.Add(built.View);
                return built.View;
            }

            var structured = itemsView as StructuredItemsView;
            if (structured?.Header != null && Build(structured.Header, structured.HeaderTemplate, HeaderKey) is View header)
            {
                RenderView(header, depth, lines);
            }

            var items = itemsView.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            if (itemsView is CarouselView carousel)
            {
                // Only the item at Position is drawn, and neighbouring items appear only through
                // the swipe lines below. On the platform, the carousel scrolls freely and can show
                // parts of the items beside the current one.
                if (carousel.Position >= 0 && carousel.Position < items.Count && Build(items[carousel.Position], carousel.ItemTemplate, items[carousel.Position]) is View current)
                {
                    RenderView(current, depth, lines);
                }
                // A swipe moves the current item and the position, as the renderer does when a scroll ends.
                void Swipe(int position)
                {
                    carousel.CurrentItem = items[position];
                    carousel.Position = position;
                }
                if (carousel.Position > 0)
                {
                    lines.Add(new Line { Depth = depth, Text = "swipe: previous", Tap = () => Swipe(carousel.Position - 1), });
                }
                if (carousel.Position < items.Count - 1)
                {
                    lines.Add(new Line { Depth = depth, Text = "swipe: next", Tap = () => Swipe(carousel.Position + 1), });
                }
            }
            else if (items.Count == 0)
            {
                if (itemsView.EmptyView != null && Build(itemsView.EmptyView, itemsView.EmptyViewTemplate, EmptyKey) is View empty)
                {
                    RenderView(empty, depth, lines);
                }
            }
            else if (itemsView is GroupableItemsView groupable && groupable.IsGrouped)
            {
                foreach (var group in items)
                {
                    if (groupable.GroupHeaderTemplate != null && Build(group, groupable.GroupHeaderTemplate, new GroupKey(group, true)) is View groupHeader)
                    {
                        RenderView(groupHeader, depth, lines);
                    }
                    foreach (var item in (group as IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>())
                    {
                        RenderItem(itemsView, item, Build(item, itemsView.ItemTemplate, item), depth, lines);
                    }
                    if (groupable.GroupFooterTemplate != null && Build(group, groupable.GroupFooterTemplate, new GroupKey(group, false)) is View groupFooter)
                    {
                        RenderView(groupFooter, depth, lines);
                    }
                }
            }
            else
            {
                foreach (var item in items)
                {
                    RenderItem(itemsView, item, Build(item, itemsView.ItemTemplate, item), depth, lines);
                }
            }

            if (structured?.Footer != null && Build(structured.Footer, structured.FooterTemplate, FooterKey) is View footer)
            {
                RenderView(footer, depth, lines);
            }

            foreach (var stale in views.Where(v => !used.Contains(v.Value.View)).ToList())
            {
                itemsView.RemoveLogicalChild(stale.Value.View);
                views.Remove(stale.Key);
            }
        }

        private static readonly object HeaderKey = new object();
        private static readonly object FooterKey = new object();
        private static readonly object EmptyKey = new object();

        private sealed record GroupKey(object Group, bool Header);

        private static void RenderItem(ItemsView itemsView, object item, View view, int depth, List<Line> lines)
        {
            Action select = null;
            var marker = "-";
            if (itemsView is SelectableItemsView selectable && selectable.SelectionMode != SelectionMode.None && itemsView.IsEnabled)
            {
                var selected = selectable.SelectionMode == SelectionMode.Single ? Equals(selectable.SelectedItem, item) : selectable.SelectedItems?.Contains(item) == true;
                marker = selected ? "- (selected)" : "-";
                select = selectable.SelectionMode == SelectionMode.Single
                    ? () => selectable.SelectedItem = item
                    : () =>
                    {
                        var chosen = selectable.SelectedItems.ToList();
                        if (!chosen.Remove(item))
                        {
                            chosen.Add(item);
                        }
                        selectable.UpdateSelectedItems(chosen);
                    };
            }
            AddItem(new Line { Depth = depth, Text = marker, Tap = select }, view, lines);
        }

        /// <summary>An item's line, with the first line of its view joined to it when that line is not one to act on.</summary>
        private static void AddItem(Line item, View view, List<Line> lines)
        {
            lines.Add(item);
            var first = lines.Count;
            if (view != null)
            {
                RenderView(view, item.Depth + 1, lines);
            }
            if (lines.Count > first && lines[first].Tap == null && lines[first].Type == null)
            {
                item.Text += " " + lines[first].Text;
                lines.RemoveAt(first);
            }
        }

        private static void RenderListView(ListView listView, int depth, List<Line> lines)
        {
            if (listView.IsRefreshing)
            {
                lines.Add(new Line { Depth = depth, Text = "(refreshing...)" });
            }
            else if (listView.IsPullToRefreshEnabled && listView.IsEnabled)
            {
                refreshers.Add(listView.BeginRefresh);
            }
            if (listView.Header is View header)
            {
                RenderView(header, depth, lines);
            }
            var templated = ((ITemplatedItemsView<Cell>)listView).TemplatedItems;
            if (listView.IsGroupingEnabled)
            {
                for (var group = 0; group < templated.Count; group++)
                {
                    var cells = templated.GetGroup(group);
                    if (cells.HeaderContent != null)
                    {
                        RenderCell(listView, cells.HeaderContent, null, depth, lines);
                    }
                    for (var index = 0; index < cells.Count; index++)
                    {
                        var (g, i, cell) = (group, index, cells[index]);
                        RenderCell(listView, cell, () => listView.NotifyRowTapped(g, i, cell), depth, lines);
                    }
                }
            }
            else
            {
                for (var index = 0; index < templated.Count; index++)
                {
                    var (i, cell) = (index, templated[index]);
                    RenderCell(listView, cell, () => listView.NotifyRowTapped(i, cell), depth, lines);
                }
            }
            if (listView.Footer is View footer)
            {
                RenderView(footer, depth, lines);
            }
        }

        private static void RenderCell(ListView listView, Cell cell, Action tap, int depth, List<Line> lines)
        {
            var enabled = tap != null && cell.IsEnabled && listView.IsEnabled;
            switch (cell)
            {
                case ViewCell viewCell:
                    AddItem(new Line { Depth = depth, Text = "-", Tap = enabled ? tap : null }, viewCell.View, lines);
                    break;
                case TextCell textCell:
                    lines.Add(new Line { Depth = depth, Text = "- " + Flat(textCell.Text) + (string.IsNullOrEmpty(textCell.Detail) ? string.Empty : " | " + Flat(textCell.Detail)), Tap = enabled ? tap : null });
                    break;
                case SwitchCell switchCell:
                    lines.Add(new Line { Depth = depth, Text = $"- {Flat(switchCell.Text)}: {(switchCell.On ? "on" : "off")}", Tap = cell.IsEnabled ? () => switchCell.On = !switchCell.On : null });
                    break;
                case EntryCell entryCell:
                    lines.Add(new Line { Depth = depth, Text = $"- {Flat(entryCell.Label)}: \"{Flat(entryCell.Text)}\"", Type = cell.IsEnabled ? text => entryCell.Text = text : null });
                    break;
            }
            foreach (var action in cell.ContextActions)
            {
                var controller = (IMenuItemController)action;
                lines.Add(new Line { Depth = depth + 1, Text = "action: " + Flat(action.Text), Tap = controller.IsEnabled ? controller.Activate : null });
            }
        }

        private static void Refresh()
        {
            if (refreshers.Count == 0)
            {
                throw new InvalidOperationException("nothing on the screen can be pulled to refresh");
            }
            // Only the first pull-to-refresh view found in the last render is pulled, so with
            // several on the screen the later ones cannot be refreshed from here, unlike on a
            // device, where any of them can be pulled.
            refreshers[0]();
        }

        private static string Source(ImageSource source) => source switch
        {
            null => "image",
            FileImageSource file => file.File,
            UriImageSource uri => uri.Uri?.ToString(),
            FontImageSource font => "glyph " + string.Join(" ", (font.Glyph ?? string.Empty).Select(c => ((int)c).ToString("X4"))),
            _ => source.ToString() is var text && text != source.GetType().FullName ? text : source.GetType().Name,
        };

        private static string Transform(string text, TextTransform transform) => transform switch
        {
            TextTransform.Uppercase => text.ToUpperInvariant(),
            TextTransform.Lowercase => text.ToLowerInvariant(),
            _ => text,
        };

        private static string Disabled(VisualElement element) => element.IsEnabled ? string.Empty : " (disabled)";

        private static string Flat(string text)
        {
            text = (text ?? string.Empty).Replace("\r", string.Empty).Replace('\n', ' ').Trim();
            return text.Length > 200 ? text.Substring(0, 200) + "..." : text;
        }
    }
}
