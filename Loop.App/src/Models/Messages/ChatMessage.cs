/*
 * Bindable view model for one chat message, built either locally for an outgoing image or from a
 * server InstantMessage through Map. Map copies the id, trimmed text, status, thread, an image or
 * survey attachment and the sender details. SetMessageStatus turns a status into a translated
 * delivery label. IsLocal spots messages that have no server identity yet, and CanPreviewLink
 * allows a link preview only for text messages with no image and no preview present or loading.
 */
using System;
using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Core.Premium.Models;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Media;
using Loop.Core.Utilities;

namespace Loop.App.Models.Messages
{
	public class ChatMessage : BindableBase
	{
		private string _name;
		private string _text;
		private string _profileUri;
		private bool _isParticipant;
		private bool _hasImage;
		private bool _hasProfileImage;
		private bool _hasBeenRead;
		private MediaAsset _image;
		private string _deliveryStatusMessage;
		private string _surveyText;
		private readonly ILocalizationService _localizationService;
		private LinkPreviewModel? _linkPreview;

		/// <summary>
		/// Placeholder for a message being sent: the -1 id and empty GUID are exactly the pair
		/// IsLocal checks, so the two must stay in step.
		/// </summary>
		public ChatMessage(ILocalizationService localizationService, MediaAsset mediaAsset)
		{
			_localizationService = localizationService;
			Id = -1;
			GuidId = Guid.Empty;
			Date = DateTime.UtcNow.ToMessagesFormatTimestamp();
			DateTime = DateTime.UtcNow;
			Image = mediaAsset;
			// Starts unread and labelled as delivering, because only Sent produces the delivered
			// label.
			SetMessageStatus(MessageStatus.Sending, false);
		}

		public ChatMessage(ILocalizationService localizationService, InstantMessage instantMessage, int requestedBy, bool hasBeenRead = false)
		{
			_localizationService = localizationService;
			Map(instantMessage, requestedBy, hasBeenRead);
		}

		public string SurveyText
		{
			get => _surveyText;
			set => SetProperty(ref _surveyText, value);
		}

		public string Name
		{
			get => _name;
			set => SetProperty(ref _name, value);
		}

		public string Text
		{
			get => _text;
			set => SetProperty(ref _text, value);
		}

		public string ProfileUri
		{
			get => _profileUri;
			set => SetProperty(ref _profileUri, value);
		}

		public bool IsParticipant
		{
			get => _isParticipant;
			set => SetProperty(ref _isParticipant, value);
		}

		public int Id { get; set; }
		public int ThreadId { get; set; }
		public Guid GuidId { get; set; }
		public bool HasImage
		{
			get => _hasImage;
			set => SetProperty(ref _hasImage, value);
		}
		public bool HasProfileImage
		{
			get => _hasProfileImage;
			set => SetProperty(ref _hasProfileImage, value);
		}
		public bool HasBeenRead
		{
			get => _hasBeenRead;
			set => SetProperty(ref _hasBeenRead, value);
		}

		public string Date { get; set; }

		public DateTime DateTime { get; set; }
		public int SendById { get; set; }
		public bool IsSurvey { get; set; }
		public InstantMessageAttachment Attachment { get; set; }
		public MediaAsset Image
		{
			get => _image;
			set
			{
				// HasImage follows Image on every assignment, so setting Image to null clears it.
				SetProperty(ref _image, value);
				HasImage = _image != null;
			}
		}
		public MessageStatus MessageStatus { get; set; }
		public string DeliveryStatusMessage
		{
			get => _deliveryStatusMessage;
			set => SetProperty(ref _deliveryStatusMessage, value);
		}
		public bool LinkPreviewLoading { get; set; }
		public LinkPreviewModel? LinkPreview
		{
			get => _linkPreview;
			set => SetProperty(ref _linkPreview, value);
		}

		/// <summary>
		/// Example: Text "see this link" with no preview loading, no preview and no image gives
		/// true; an image attachment or an existing preview gives false.
		/// </summary>
		public bool CanPreviewLink()
		{
			return !string.IsNullOrWhiteSpace(Text)
				   && LinkPreviewLoading == false
				   && LinkPreview == null
				   && HasImage == false;
		}

		/// <summary>
		/// Can also refresh an existing instance; image, survey flag and sender fields are only
		/// written when matching data is present, so otherwise their earlier values remain.
		/// </summary>
		public void Map(InstantMessage instantMessage, int requestedBy, bool hasBeenRead = false)
		{
			Id = instantMessage.Id;
			GuidId = instantMessage.GuidId;
			// Body is trimmed directly, so it must not be null.
			Text = instantMessage.Body.Trim();
			// Only an explicit true marks the message as read.
			SetMessageStatus(instantMessage.Status, instantMessage.HasBeenRead == true);
			ThreadId = instantMessage.MessageThreadId;

			if (instantMessage.Attachment != null 
			    && instantMessage.Attachment.Type == InstantMessageAttachmentType.Image 
			    && !string.IsNullOrEmpty(instantMessage.Attachment.Url))
			{
				// new Uri needs an absolute URI string and throws on a malformed attachment URL.
				Image = new MediaAsset(new Uri(instantMessage.Attachment.Url));
			}

			if (instantMessage.Attachment != null && instantMessage.Attachment.Type == InstantMessageAttachmentType.Survey)
			{
				IsSurvey = true;
			}

			if (instantMessage.SentBy is not null)
			{
				DateTime = instantMessage.SentOn;
				Date = instantMessage.SentOn.ToMessagesFormatTimestamp();
				Name = instantMessage.SentBy.Name;
				ProfileUri = instantMessage.SentBy.ImageUrl;
				SendById = instantMessage.SentBy.Id;
				HasProfileImage = !string.IsNullOrEmpty(ProfileUri);
				// A participant message comes from someone other than the requesting user and is
				// not still sending; for example sender 5, requestedBy 7 and status Sent give
				// true.
				IsParticipant = !instantMessage.Status.Equals(MessageStatus.Sending) && !(instantMessage.SentBy.Id == requestedBy);
			}
			Attachment = instantMessage.Attachment;
		}

		public void SetMessageStatus(MessageStatus status, bool read)
		{
			HasBeenRead = read;
			// Any status other than Sent shows the Delivering text.
			DeliveryStatusMessage = status == MessageStatus.Sent
				? _localizationService.Translate("Delivered")
				: _localizationService.Translate("Delivering");
		}

		public bool IsLocal()
		{
			return Id == -1 && GuidId == Guid.Empty;
		}
	}
}
