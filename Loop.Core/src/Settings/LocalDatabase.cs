/*
 * Holds the local database file name, bound from the "LocalDatabase" configuration section.
 */
namespace Loop.Core.Settings
{
    public class LocalDatabase
    {
        public string FileName { get; set; }
    }
}
