/*
 * Wraps the static Xamarin.Essentials Sms class behind ISms. Composing forwards either with no
 * arguments or with the given SmsMessage, unchanged.
 */
using Xamarin.Essentials;
using IEssentialsSms = Loop.Framework.Essentials.ISms;
using Sms = Xamarin.Essentials.Sms;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class SmsImplementation : IEssentialsSms
    {
        [Preserve(Conditional = true)]
        public SmsImplementation() { }

        Task IEssentialsSms.ComposeAsync() => Sms.ComposeAsync();
        Task IEssentialsSms.ComposeAsync(SmsMessage message)
            => Sms.ComposeAsync(message);
    }
}
