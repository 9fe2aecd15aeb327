/*
 * Contract for the app's culture. It can be initialized, switched by culture name, and queried for
 * the supported cultures and their display names. It also translates text keys.
 */
using System.Globalization;
using System.Collections.Generic;


namespace Loop.Core.Abstractions
{
    public interface ILocalizationService
    {
        CultureInfo CultureInfo { get; }

        void Initialize();

        void SetCultureInfo(string name);

        IEnumerable<CultureInfo> GetSupportedCultures();

        string GetCultureDisplayName(string name);

        string Translate(string key);

        CultureInfo CurrentCulture {get;}
    }
}
