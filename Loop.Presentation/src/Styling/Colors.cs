using System.Drawing;

namespace Loop.Presentation.Styling
{
    /// <summary>
    /// The palette offered for external calendars. The values are built from ARGB like the
    /// colours the calendar mapper reads back, so a stored colour equals its palette entry.
    /// </summary>
    public static class Colors
    {
        public static readonly Color ExternalCalendarYellowColor = Color.FromArgb(unchecked((int)0xFFF5C400));
        public static readonly Color ExternalCalendarOrangeColor = Color.FromArgb(unchecked((int)0xFFF28C28));
        public static readonly Color ExternalCalendarRedColor = Color.FromArgb(unchecked((int)0xFFE53935));
        public static readonly Color ExternalCalendarPinkColor = Color.FromArgb(unchecked((int)0xFFEC5FA4));
        public static readonly Color ExternalCalendarBlueColor = Color.FromArgb(unchecked((int)0xFF2DAFC7));
        public static readonly Color ExternalCalendarNavyColor = Color.FromArgb(unchecked((int)0xFF1F3A93));
        public static readonly Color ExternalCalendarGreenColor = Color.FromArgb(unchecked((int)0xFF30A53F));
    }
}
