using Xamarin.Forms;

namespace Loop.App.Controls
{
    /// <summary>
    /// An editor drawn without the platform's underline; the renderer removes it.
    /// </summary>
    public class BorderlessEditor : Editor
    {
    }
}
