using System;
using System.Globalization;
using Loop.App.Utilities;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Colours a confirmation popup's action: unblocking is purple, every other action, which
    /// removes or closes something, is red.
    /// </summary>
    public class ActionTypeToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var isUnblock = value is ConfirmationPopupActionType type
                && (type == ConfirmationPopupActionType.UnblockConnection || type == ConfirmationPopupActionType.UnblockPerson);

            return Application.Current.Resources[isUnblock ? "IconPurple" : "ValidationRedColor"];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
