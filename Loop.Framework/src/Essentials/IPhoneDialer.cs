using Xamarin.Essentials;

namespace Loop.Framework.Essentials
{
    /// <summary>
    /// Injectable form of the Xamarin.Essentials PhoneDialer API.
    /// </summary>
    public interface IPhoneDialer
    {
        void Open(string number);
    }
}
