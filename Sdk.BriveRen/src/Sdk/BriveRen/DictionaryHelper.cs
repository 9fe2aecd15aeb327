using System;
using System.Collections.Generic;
using System.Globalization;

namespace Sdk.BriveRen
{
    /// <summary>
    /// Turns the managed property dictionaries of the public API into the Java map the native SDK
    /// takes: strings, booleans and numbers as their Java types, dates as ISO 8601 text, anything
    /// else as its text. A null dictionary gives null.
    /// </summary>
    internal static class DictionaryHelper
    {
        internal static IDictionary<string, Java.Lang.Object> ConvertToNativeDictionary(Dictionary<string, object> values)
        {
            if (values == null)
            {
                return null;
            }

            var result = new Dictionary<string, Java.Lang.Object>();
            foreach (var pair in values)
            {
                result[pair.Key] = pair.Value switch
                {
                    null => null,
                    Java.Lang.Object value => value,
                    string text => text,
                    bool flag => flag,
                    int number => number,
                    long number => number,
                    double number => number,
                    float number => (double)number,
                    decimal number => (double)number,
                    DateTime date => date.ToString("o", CultureInfo.InvariantCulture),
                    DateTimeOffset date => date.ToString("o", CultureInfo.InvariantCulture),
                    var other => Convert.ToString(other, CultureInfo.InvariantCulture),
                };
            }

            return result;
        }
    }
}
