/*
 * Lists the locales the speech engine offers and speaks text, with or without SpeechOptions; both
 * speak overloads require a cancellation token that stops the speech.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Loop.Framework.Essentials
{
    /// <summary>
    /// Injectable form of the Xamarin.Essentials TextToSpeech API.
    /// </summary>
    public interface ITextToSpeech
    {
        Task<IEnumerable<Locale>> GetLocalesAsync();
        Task SpeakAsync(string text, CancellationToken cancelToken);
        Task SpeakAsync(string text, SpeechOptions options, CancellationToken cancelToken);
    }
}
