// Stand-in for Xamarin.CommunityToolkit's LazyView: a ContentView that stays empty until
// LoadViewAsync creates its view (a new TView) once; the view takes the LazyView's binding context.
// Dispose disposes the view when it is disposable.
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public class LazyView<TView> : ContentView, IDisposable where TView : View, new()
    {
        private bool _isLoaded;

        public bool IsLoaded
        {
            get => _isLoaded;
            private set
            {
                _isLoaded = value;
                OnPropertyChanged();
            }
        }

        public Task LoadViewAsync()
        {
            if (!IsLoaded)
            {
                Content = new TView();
                IsLoaded = true;
            }

            return Task.CompletedTask;
        }

        public void Dispose()
        {
            (Content as IDisposable)?.Dispose();
        }
    }
}
