namespace Loop.Framework.Core.Navigation
{
    /// <summary>
    /// Who is changing the pages right now: the navigation service, or the device's own back
    /// button.
    /// </summary>
    public enum PageNavigationSource
    {
        NavigationService,
        DevicePhysicalBack
    }
}
