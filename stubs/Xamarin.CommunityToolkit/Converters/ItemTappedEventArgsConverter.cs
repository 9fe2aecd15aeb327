// Stand-in for Xamarin.CommunityToolkit's ItemTappedEventArgsConverter: gives the tapped item of a
// ListView's ItemTapped event.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Converters
{
    public class ItemTappedEventArgsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => (value as ItemTappedEventArgs)?.Item;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
