/*
 * Adapts the static Xamarin.Essentials TextToSpeech to the framework ITextToSpeech. Callers can
 * list the available locales and then speak text, optionally with SpeechOptions. Each speak call
 * here takes a CancellationToken, which is passed through unchanged.
 */
using System.Collections.Generic;
using System.Threading;
using Xamarin.Essentials;
using IEssentialsTextToSpeech = Loop.Framework.Essentials.ITextToSpeech;
using TextToSpeech = Xamarin.Essentials.TextToSpeech;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class TextToSpeechImplementation : IEssentialsTextToSpeech
    {
        [Preserve(Conditional = true)]
        public TextToSpeechImplementation() { }

        /// <summary>
        /// Locales listed here can be set on SpeechOptions for the second SpeakAsync overload.
        /// </summary>
        Task<IEnumerable<Locale>> IEssentialsTextToSpeech.GetLocalesAsync()
            => TextToSpeech.GetLocalesAsync();
        Task IEssentialsTextToSpeech.SpeakAsync(string text, CancellationToken cancelToken)
            => TextToSpeech.SpeakAsync(text, cancelToken);
        Task IEssentialsTextToSpeech.SpeakAsync(string text, SpeechOptions options, CancellationToken cancelToken)
            => TextToSpeech.SpeakAsync(text, options, cancelToken);
    }
}
