using Loop.App.Views.UserProfile;
using Xamarin.Forms;

namespace Loop.App.Pages.UserProfile
{
    /// <summary>
    /// Página de perfil del usuario.
    /// </summary>
    public partial class UserProfilePage : BaseContentPage
    {
        #region DELEGATES

        /// <summary>
        /// Plantilla que construye la vista <see cref="UserProfilePrivateSectionView"/> para cada destino por unidad.
        /// </summary>
        private DataTemplate CreatePrivateSectionTemplate()
        {
            // The factory runs once for each row, so every posting gets its own view instance.
            return new DataTemplate(() =>
            {
                // Thickness(8, 0) gives 8 units left and right and none at top or bottom.
                var view = new UserProfilePrivateSectionView
                {
                    Padding = new Thickness(8, 0)
                };
                // Binds to the whole posting item rather than one of its properties.
                view.SetBinding(BindingContextProperty, ".");
                return view;
            });
        }

        #endregion DELEGATES
    }
}
