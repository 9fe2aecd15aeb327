namespace Loop.Core.Features
{
    /// <summary>
    /// One feature switch of an organisation, mapped from the roster service's feature DTO; a flag
    /// the service did not send is false.
    /// </summary>
    public class AppFeature
    {
        public string Name { get; set; }

        public bool IsSupported { get; set; }

        public bool HasAccess { get; set; }

        public bool IsEnabled { get; set; }
    }
}
