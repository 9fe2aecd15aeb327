/*
 * Sends app analytics events to Firebase Analytics on Android, and also passes events straight
 * through to an injected IAppAnalytics. The app-start, login, logout and navigation trackers each
 * build a string dictionary with fixed keys and send it through TrackEvent. TrackEvent adds the
 * user's id and organization, copies every pair into a Bundle and logs it under the event name,
 * swallowing any failure. EnableAsync initializes the Firebase app and switches collection on.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Firebase;
using Firebase.Analytics;
using Loop.Core.Abstractions;
using Loop.Core.Users;
using Loop.Framework.Core.Analytics;

#pragma warning disable CA1416 // We know that this is a sound implementation given that it is arranged in that way in the base interface.

namespace Loop.Droid.Services
{
    public class AppEventAnalytics : IAppEventAnalytics, INavigationAnalytics
    {
        /// <summary>
        /// Event names logged to Firebase; navigation events instead use the destination passed in
        /// as their name.
        /// </summary>
        private const string AppStartEvent = "AppStart";
        private const string LoginEvent = "Login";
        private const string LogoutEvent = "Logout";
        private const string ForceLogoutEvent = "ForceLogout";
        private const string LogoutNavigateEvent = "LogoutNavigate";
        private const string ExceptionMessage = "Exception";
        /// <summary>
        /// Bundle keys. AddUserIdentifier adds UserId and Organization itself, so a caller's
        /// dictionary must not already contain them.
        /// </summary>
        private const string UserIdKey = "UserId";
        private const string OrganizationKey = "Organization";
        private const string NavigationFromKey = "NavFrom";
        private const string ElapsedMillisecondsKey = "Milliseconds";
        private const string SuccessKey = "Success";
        private const string CompletedKey = "Completed";
        private const string MessageKey = "Message";

        private readonly IAppConfiguration _appConfiguration;
        private readonly IUserContext _userContext;
        /// <summary>
        /// Used only by TrackAlsatoEvent; Firebase events do not go through it.
        /// </summary>
        private readonly IAppAnalytics _appAnalytics;

        public AppEventAnalytics(IAppConfiguration appConfiguration,
            IUserContext userContext,
            IAppAnalytics appAnalytics)
        {
            _appConfiguration = appConfiguration;
            _userContext = userContext;
            _appAnalytics = appAnalytics;
        }

        /// <summary>
        /// Contains no await, so it completes synchronously. Application.Context is the
        /// process-wide context, so no activity is involved.
        /// </summary>
        public async Task EnableAsync()
        {
            FirebaseApp.InitializeApp(Application.Context);
            FirebaseAnalytics.GetInstance(Application.Context).SetAnalyticsCollectionEnabled(true);
        }

        public void TrackEvent(string name, Dictionary<string, string> values = null)
        {
            // Every failure here is swallowed, including a duplicate key thrown by
            // AddUserIdentifier, so the event is silently dropped and callers never see an
            // exception.
            try
            {
                // Only a non-null dictionary gets the user identifier, and the caller's own
                // dictionary is modified. A call with null values, such as TrackHttpRequestEvent,
                // logs the bare event name without UserId or Organization.
                if (values != null)
                {
                    AddUserIdentifier(values);
                }

                var firebaseAnalytics = FirebaseAnalytics.GetInstance(Application.Context);
                Bundle bundle = new();

                if (values != null)
                {
                    foreach (var item in values)
                    {
                        bundle.PutString(item.Key, item.Value);
                    }
                }

                firebaseAnalytics.LogEvent(name, bundle);
            }
            catch (System.Exception)
            {
            }
        }

        public async Task TrackAlsatoEvent(string name, Dictionary<string, object> values = null)
        {
            // Goes straight to IAppAnalytics with object values, skipping Firebase and the user
            // identifier. Because it awaits without a catch, exceptions from Track reach the
            // caller, unlike in TrackEvent.
            await _appAnalytics.Track(name, values);
        }

        public void TrackHttpRequestEvent(string description)
        {
            // Passes null values, so the description itself becomes the Firebase event name and no
            // parameters are attached.
            TrackEvent(description, null);
        }

        /// <summary>
        /// The destination 'to' becomes the event name, so each target screen is logged as its own
        /// Firebase event. 'from' and the elapsed time go in as parameters, and the exception text
        /// is added only when it has non-whitespace content.
        /// </summary>
        public void TrackNavigationEvent(string from, string to, string milliseconds, string exceptionMessage)
        {
            var values = new Dictionary<string, string>
            {
                {NavigationFromKey, from},
                {ElapsedMillisecondsKey, milliseconds}
            };

            if (!string.IsNullOrWhiteSpace(exceptionMessage))
            {
                values.Add(ExceptionMessage, exceptionMessage);
            }

            TrackEvent(to, values);
        }

        public void TrackAppStartEvent(bool success, string message) => TrackAppAccessEvent(AppStartEvent, success, message);

        public void TrackLoginEvent(bool success, string message) => TrackAppAccessEvent(LoginEvent, success, message);

        public void TrackLogoutNavigateEvent(bool success, string message) => TrackAppAccessEvent(LogoutNavigateEvent, success, message);

        /// <summary>
        /// Logout variants record a Completed flag instead of Success, under their own event names.
        /// </summary>
        public void TrackLogoutEvent(bool completed, string message) => TrackAppLogoutCompletedEvent(LogoutEvent, completed, message);

        public void TrackForceLogoutEvent(bool completed, string message) => TrackAppLogoutCompletedEvent(ForceLogoutEvent, completed, message);

        private void AddUserIdentifier(IDictionary<string, string> values)
        {
            // Add throws if either key is already present. That throw happens inside TrackEvent's
            // try, so the whole event is then dropped. The id is stored as its ToString text.
            values.Add(UserIdKey, _userContext.Id.ToString());
            values.Add(OrganizationKey, _userContext.PrimaryCustomerCode);
        }

        /// <summary>
        /// success.ToString() yields "True" or "False". A null message is sent as an empty string,
        /// so the Message key is always present.
        /// </summary>
        private void TrackAppAccessEvent(string e, bool success, string message = null)
            => TrackEvent(e, new Dictionary<string, string>
            {
                { SuccessKey, success.ToString()},
                { MessageKey, message ?? string.Empty }
            });

        private void TrackAppLogoutCompletedEvent(string e, bool completed, string message = null)
            => TrackEvent(e, new Dictionary<string, string>
            {
                { CompletedKey, completed.ToString() },
                { MessageKey, message ?? string.Empty }
            });
    }
}
#pragma warning restore CA1416
