using System;

namespace Loop.Core.Roster
{
    /// <summary>
    /// Small conversions that the roster mappers share.
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// Null for a blank text; the bytes of a base64 photo otherwise.
        /// </summary>
        public static byte[] GetByteArrayFromBase64String(string base64)
        {
            return string.IsNullOrWhiteSpace(base64) ? null : Convert.FromBase64String(base64);
        }

        /// <summary>
        /// Runs the action on the value and hands the same value back, so a list can be filled
        /// inside an expression.
        /// </summary>
        public static T Do<T>(this T value, Action<T> action)
        {
            action(value);
            return value;
        }
    }
}
