using Xamarin.Forms;

namespace Loop.Framework.AppModel
{
    /// <summary>
    /// The running application as the framework sees it: the page on screen.
    /// </summary>
    public interface IApplicationProvider
    {
        Page CurrentPage { get; }
    }
}
