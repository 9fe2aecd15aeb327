/*
 * Subclasses the Xamarin.Forms TimePicker without adding any members, so it behaves as a plain
 * TimePicker under its own type.
 */
using Xamarin.Forms;

namespace Loop.App.Controls
{
    public class CustomTimePicker : TimePicker
    {
    }
}
