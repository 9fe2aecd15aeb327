/*
 * Pairs an icon string and a key with one of three icon kinds. Each constructor fills Icon, Key
 * and exactly one of the three enum properties, leaving the other two at their enum default. The
 * parameterless constructor leaves all of them unset.
 */
namespace Loop.Core.Roster.Models.Duties
{
    using Enums;
    using Framework.Core.Mvvm;

    public class IconKey : ObservableObject
    {
        private string _icon;
        private string _key;
        /// <summary>
        /// The three enum properties are plain auto-properties without change notification. Only
        /// Icon and Key notify.
        /// </summary>
        public DutyIcon DutyIcon
        {
            get;
            set;
        }

        public NonEffectiveIcon NonEffectiveIcon
        {
            get;
            set;
        }

        public FulfillmentType FulfillmentIcon
        {
            get;
            set;
        }

        public string Icon
        {
            get => _icon;
            set => SetProperty(ref _icon, value);
        }

        public string Key
        {
            get => _key;
            set => SetProperty(ref _key, value);
        }

        public IconKey()
        {
        }

        public IconKey(string icon, string key, DutyIcon dutyIcon)
        {
            Icon = icon;
            Key = key;
            DutyIcon = dutyIcon;
        }

        public IconKey(string icon, string key, NonEffectiveIcon nonEffectiveIcon)
        {
            Icon = icon;
            Key = key;
            NonEffectiveIcon = nonEffectiveIcon;
        }

        public IconKey(string icon, string key, FulfillmentType fulFillmentIcon)
        {
            Icon = icon;
            Key = key;
            FulfillmentIcon = fulFillmentIcon;
        }
    }
}
