namespace Loop.Core.Settings
{
    /// <summary>
    /// One key per platform, bound from "AlsatoApiKey". There is no UWP entry.
    /// </summary>
    public class AlsatoApiKey
    {
        public string Android { get; set; }
        public string iOS { get; set; }
    }
}
