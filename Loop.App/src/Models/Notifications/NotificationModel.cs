/*
 * Holds a notification's text, sender image, type and target ids as plain settable values. Only
 * IsRead raises a change notice, so a bound list updates when a notification is read but not when
 * other fields change.
 */
using System;
using Loop.App.Mvvm;
using Loop.Core.Social.Notifications;

namespace Loop.App.Models.Notifications
{
    /// <summary>
    /// A notification in the list and the target it opens, read from its metadata.
    /// </summary>
    public class NotificationModel : BindableBase
    {
        private bool _isRead;

        public Guid Id { get; set; }

        public string Title { get; set; }

        public string Body { get; set; }

        public string Metadata { get; set; }

        public string Date { get; set; }

        public string SenderImage { get; set; }

        /// <summary>
        /// Starts as Unknown when left unset.
        /// </summary>
        public NotificationType Type { get; set; } = NotificationType.Unknown;

        public int? GroupId { get; set; }

        public int? PostId { get; set; }

        public int? ProfileId { get; set; }

        public int? ThreadId { get; set; }

        public bool IsRead
        {
            get => _isRead;
            set => SetProperty(ref _isRead, value);
        }
    }
}
