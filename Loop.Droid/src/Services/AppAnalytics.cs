/*
 * Forwards analytics calls to the Alsato SDK: setup, session start and end with the signed-in
 * user's identifiers, and named events with properties. Every method runs synchronously and
 * returns an already completed task. Each method wraps its SDK call in a try block, so analytics
 * failures never reach callers. Only Track reports its failures, to App Center Crashes. The SDK is
 * set up either early through the static Init or later through Initialize with the configured
 * Android key.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Users;
using Microsoft.AppCenter.Crashes;
using Sdk.BriveRen;

namespace Loop.Droid.Services
{
    public class AppAnalytics : IAppAnalytics
    {
        private readonly IAppConfiguration _appConfiguration;
        private readonly IUserContext _userContext;

        public AppAnalytics(IAppConfiguration appConfiguration, IUserContext userContext)
        {
            _appConfiguration = appConfiguration;
            _userContext = userContext;
        }

        /// <summary>
        /// Static, so it can run before the instance and its injected configuration exist; the
        /// Application argument is accepted but never read.
        /// </summary>
        public static Task Init(global::Android.App.Application app = null)
        {
            try
            {
                Alsato.Setup("YOUR_ALSATO_API_KEY");
            }
            catch (Exception e)
            {
                // ignored
            }
            
            return Task.CompletedTask;
        }

        public Task Initialize()
        {
            try
            {
                Alsato.Setup(
                    _appConfiguration.AlsatoApiKey.Android
                );
            }
            catch (Exception e)
            {
                // ignored
            }
            return Task.CompletedTask;
        }

        public Task StartSession()
        {
            try
            {
                // An Id of zero or below, or a blank customer code, is sent as null rather than as
                // a value; for example, Id 0 gives a null user id.
                var userId = _userContext.Id > 0 ? _userContext.Id.ToString() : null;
                var customerId = !string.IsNullOrWhiteSpace(_userContext.PrimaryCustomerCode)
                    ? _userContext.PrimaryCustomerCode
                    : null;

                Alsato.StartSession(userId, customerId);
            }
            catch (Exception e)
            {
                // ignored
            }

            return Task.CompletedTask;
        }

        public Task EndSession()
        {
            try
            {
                Alsato.EndSession();
            }
            catch (Exception e)
            {
                // ignored
            }

            return Task.CompletedTask;
        }

        public Task Track(string eventName, Dictionary<string, object> trackEventProperties)
        {
            try
            {
                Alsato.Track(eventName, trackEventProperties);
            }
            catch (Exception e)
            {
                // Unlike the other methods, a tracking failure is recorded as a handled error in
                // App Center instead of being dropped.
                Crashes.TrackError(e);
            }

            return Task.CompletedTask;
        }
    }
}
