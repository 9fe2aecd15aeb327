/*
 * Inbox row for one message thread, copied from an inbox DTO. It shows an unread badge whose
 * visibility and width follow UnreadCount, and its equality helpers compare only the thread Id.
 */
using System;
using Loop.App.Mvvm;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Utilities;

namespace Loop.App.Models.Messages
{
	public class MessageThreadCell : BindableBase
	{
		private int _unreadCount;
		private bool _isFirstCell;
		private bool _hasImage;
		private bool _isCountVisible;
		/// <summary>
		/// Badge width used for a one-digit count.
		/// </summary>
		private int _unreadCountWidth = 18;

		public MessageThreadCell(InboxMessageThreadDto inboxMessageThread, bool isFistCell = false)
		{
			Id = inboxMessageThread.Id;
			// Title is trimmed directly, so it must not be null.
			Title = inboxMessageThread.Title.Trim();
			LastMessageText = inboxMessageThread.LatestMessageContent;
			LastMessageDate = inboxMessageThread.LatestMessageSentUtc.ToMessagesFormatTimestamp();
			ImageUrl = inboxMessageThread.ThreadImageUrl;
			SourceType = inboxMessageThread.SourceType;
			HasImage = !string.IsNullOrEmpty(ImageUrl);
			UnreadCount = inboxMessageThread.UnreadMessagesCount;
			IsFirstCell = isFistCell;
		}

		public int Id { get; set; }
		public string Title { get; set; }
		public string LastMessageText { get; set; }
		public string ImageUrl { get; set; }
		public string LastMessageDate { get; set; }
		public ThreadSourceType SourceType { get; set; }

		public int UnreadCount
		{
			get => _unreadCount;
			set
			{
				SetProperty(ref _unreadCount, value);

				if (_unreadCount > 0)
				{
					// Adds 8 for each digit beyond the first, on top of the current width rather
					// than the initial 18: from 18, a count of 123 gives 18 + 2*8 = 34, and a
					// later count of 45 gives 42.
					var actCount = UnreadCount.ToString().Length;
					UnreadCountWidth = UnreadCountWidth + ((actCount - 1) * 8);
					IsCountVisible = true;
				}
				else
				{
					// Zero or negative counts hide the badge but leave the width unchanged.
					IsCountVisible = false;
				}
			}
		}

		public bool IsFirstCell
		{
			get => _isFirstCell;
			set => SetProperty(ref _isFirstCell, value);
		}

		public bool HasImage
		{
			get => _hasImage;
			set => SetProperty(ref _hasImage, value);
		}

		public bool IsCountVisible
		{
			get => _isCountVisible;
			set => SetProperty(ref _isCountVisible, value);
		}

		public int UnreadCountWidth
		{
			get => _unreadCountWidth;
			private set => SetProperty(ref _unreadCountWidth, value);
		}

		/// <summary>
		/// The hash uses only Id, consistent with Equals.
		/// </summary>
		public override int GetHashCode() => Id.GetHashCode();

		/// <summary>
		/// Compares only Id; a null argument gives false.
		/// </summary>
		public bool Equals(MessageThreadCell other) => Id == other?.Id;
	}
}
