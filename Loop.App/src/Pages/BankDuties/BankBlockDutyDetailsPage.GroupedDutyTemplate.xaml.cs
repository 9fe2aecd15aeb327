/*
 * Builds the item template for a grouped duty list, where each item shows a date header above a
 * duty view. The header binds its visibility, subtitle and converted title to the grouped item,
 * while the duty view's binding context is narrowed to the item's roster entry. Converters are
 * looked up in the page's resources first, then the application's.
 */
#nullable enable
using Loop.App.Views.Common;
using Loop.App.ViewModels.BankDuties;
using Loop.Core.Roster.Models.Common;
using Microsoft.Extensions.Logging;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.App.Views.BankDuties;
using Loop.Core.Roster.Models.Duties;
using SkiaSharp;
using Loop.Framework.Commands;

namespace Loop.App.Pages.BankDuties
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BankBlockDutyDetailsPage : BaseContentPage
    {
        private DataTemplate CreateGroupedDutyItemTemplate()
        {
            // The factory runs for each item the list creates, so every item gets its own header
            // and duty view.
            return new DataTemplate(() =>
            {
                var layout = new StackLayout { Spacing = 0 };

                var header = new BankDutyGroupedHeaderView();
                header.SetBinding(BankDutyGroupedHeaderView.IsHeaderVisibleProperty, nameof(GroupedDutyModel.IsHeaderVisible));
                // The same flag drives IsVisible, so a hidden header also takes no space in the
                // stack.
                header.SetBinding(VisualElement.IsVisibleProperty, nameof(GroupedDutyModel.IsHeaderVisible));
                header.SetBinding(BankDutyGroupedHeaderView.SubTitleProperty, nameof(GroupedDutyModel.SubTitle));
                header.SetBinding(
                    BankDutyGroupedHeaderView.TitleProperty,
                    new Binding(nameof(GroupedDutyModel.Title), converter: FindConverterResource("LocalizedLongDateWithDayConverter")));
                layout.Children.Add(header);

                var dutyView = new BankDutyView();
                // Every binding inside the duty view resolves against the roster item rather than
                // the grouped wrapper.
                dutyView.SetBinding(BindableObject.BindingContextProperty, nameof(GroupedDutyModel.RosterItem));
                layout.Children.Add(dutyView);

                return layout;
            });
        }

        private IValueConverter? FindConverterResource(string key)
        {
            // A key found on the page ends the search, even if its value is not a converter, so
            // that case returns null.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value as IValueConverter;
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value as IValueConverter;
            }

            // This is reached when neither resource dictionary holds the key.
            return null;
        }
    }
}
