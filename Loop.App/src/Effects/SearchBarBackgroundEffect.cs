using Loop.App.Utilities;
using Xamarin.Forms;

namespace Loop.App.Effects
{
    /// <summary>
    /// Lets the platform clear the search bar's own background so the surrounding frame shows.
    /// </summary>
    public class SearchBarBackgroundEffect : RoutingEffect
    {
        public SearchBarBackgroundEffect() : base($"{Constants.EffectsNamespace}.{nameof(SearchBarBackgroundEffect)}")
        {
        }
    }
}
