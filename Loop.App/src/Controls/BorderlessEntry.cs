using Xamarin.Forms;

namespace Loop.App.Controls
{
    /// <summary>
    /// An entry drawn without the platform's underline; the renderer removes it.
    /// </summary>
    public class BorderlessEntry : Entry
    {
    }
}
