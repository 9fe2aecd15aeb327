/*
 * Fills a Picker with one translated label for each InsightsTimeRange value and turns a pick back
 * into the enum value. It does this through the index shared by Ranges and the item list.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Loop.App.Utilities;
using Loop.Core.Social.Dto;
using Xamarin.Forms;

namespace Loop.App.Views.Insights
{
    /// <summary>
    /// Picks the time range of the insights, from the last day to the last year; a new pick runs
    /// SelectedItemChangedCommand with the range.
    /// </summary>
    public class InsightsTimeRangePickerView : ContentView
    {
        public static readonly BindableProperty SelectedItemChangedCommandProperty = BindableProperty.Create(
            nameof(SelectedItemChangedCommand), typeof(ICommand), typeof(InsightsTimeRangePickerView));

        /// <summary>
        /// Holds the values in the order Enum.GetValues returns them. The picker items are built in
        /// this same order, so index i stands for Ranges[i].
        /// </summary>
        private static readonly InsightsTimeRange[] Ranges = (InsightsTimeRange[])Enum.GetValues(typeof(InsightsTimeRange));

        private readonly Picker _picker = new Picker();

        public InsightsTimeRangePickerView()
        {
            // Each label comes from the key "Insights" plus the value's name; for example, Week
            // gives "InsightsWeek".
            _picker.ItemsSource = Ranges.Select(range => new TranslateExtension { Text = "Insights" + range }.ProvideValue(null)).ToList();
            // Set before the handler is attached, so this starting choice runs no command.
            _picker.SelectedIndex = Array.IndexOf(Ranges, InsightsTimeRange.Week);
            _picker.SelectedIndexChanged += (sender, e) =>
            {
                // SelectedIndex is -1 when nothing is selected, which would otherwise index
                // outside Ranges.
                if (_picker.SelectedIndex >= 0 && SelectedItemChangedCommand?.CanExecute(Ranges[_picker.SelectedIndex]) == true)
                {
                    SelectedItemChangedCommand.Execute(Ranges[_picker.SelectedIndex]);
                }
            };
            Content = _picker;
        }

        public ICommand SelectedItemChangedCommand
        {
            get => (ICommand)GetValue(SelectedItemChangedCommandProperty);
            set => SetValue(SelectedItemChangedCommandProperty, value);
        }
    }
}
