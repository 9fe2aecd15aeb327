// Stand-in for Xamarin.Forms.Platform.Android's FormsAppCompatActivity: LoadApplication makes the
// app current, shows its pages on the text screen (Screen) and passes the activity's lifecycle
// and back button on to it, and the link of a VIEW intent (launching or new) as an app link.
using System;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : AppCompatActivity
    {
        private Application _application;
        private bool _started;
        private bool _asleep;

        internal Application FormsApplication => _application;

        protected void LoadApplication(Application application)
        {
            _application = application;
            Xamarin.Forms.Application.SetCurrentApplication(application);
            Screen.Attach(this);
            CheckForAppLink(Intent);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            CheckForAppLink(intent);
        }

        private void CheckForAppLink(Intent intent)
        {
            if (intent?.Action == Intent.ActionView && !string.IsNullOrWhiteSpace(intent.DataString))
            {
                _application?.SendOnAppLinkRequestReceived(new Uri(intent.DataString));
            }
        }

        public override void OnBackPressed()
        {
            if (Screen.SendBackButtonPressed(this))
            {
                return;
            }
            base.OnBackPressed();
        }

        /// <summary>
        /// Only calls the base here, unlike the Xamarin.Forms activity, which builds its content
        /// layout in OnCreate; in this stub pages are shown through Screen, which LoadApplication
        /// attaches.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (!_started && _application != null)
            {
                _started = true;
                _application.SendStart();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (_asleep)
            {
                _asleep = false;
                Xamarin.Forms.Application.SetCurrentApplication(_application);
                _application?.SendResume();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            if (_application != null)
            {
                _asleep = true;
                _application.SendSleep();
            }
        }

        protected override void OnDestroy()
        {
            Screen.Detach(this);
            base.OnDestroy();
        }
    }
}
