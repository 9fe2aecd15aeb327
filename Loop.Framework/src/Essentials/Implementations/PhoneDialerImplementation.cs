/*
 * Forwards IPhoneDialer.Open to the static Xamarin.Essentials PhoneDialer and passes the number
 * text on without validating or formatting it.
 */
using Xamarin.Essentials;
using PhoneDialer = Xamarin.Essentials.PhoneDialer;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class PhoneDialerImplementation : IPhoneDialer
    {
        [Preserve(Conditional = true)]
        public PhoneDialerImplementation() { }

        void IPhoneDialer.Open(string number) => PhoneDialer.Open(number);
    }
}
