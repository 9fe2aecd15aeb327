using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Feature flag state from the service. The properties have private setters, so only the
    /// constructors and the JSON deserializer fill them.
    /// </summary>
    public class AppFeature
    {
        // Properties
        [JsonProperty(PropertyName = "name")]
        public string Name { get; private set; }
        /// <summary>
        /// Support, access and enabled state are separate nullable flags. Null means the value was
        /// not sent and should not be read as false.
        /// </summary>
        [JsonProperty(PropertyName = "isSupported")]
        public bool? IsSupported { get; private set; }
        [JsonProperty(PropertyName = "hasAccess")]
        public bool? HasAccess { get; private set; }
        [JsonProperty(PropertyName = "isEnabled")]
        public bool? IsEnabled { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AppFeature"/> class.
        /// </summary>
        public AppFeature()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AppFeature"/> class.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="isSupported">If set to <c>true</c> is supported.</param>
        /// <param name="hasAccess">If set to <c>true</c> has access.</param>
        /// <param name="isEnabled">If set to <c>true</c> is enabled.</param>
        public AppFeature(
            string name = default(string),
            bool? isSupported = default(bool?), 
            bool? hasAccess = default(bool?), 
            bool? isEnabled = default(bool?)
        )
        {
            // The constructor is the only way to set these values in code, because the setters are
            // private.
            Name = name;
            IsSupported = isSupported;
            HasAccess = hasAccess;
            IsEnabled = isEnabled;
        }
    }
}
