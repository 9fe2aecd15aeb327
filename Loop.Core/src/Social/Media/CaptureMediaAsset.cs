/*
 * Result of a media capture: it holds either the captured asset or the exception that stopped the
 * capture.
 */
using System;

namespace Loop.Core.Social.Media
{
    public class CaptureMediaAsset
    {
        public CaptureMediaAsset(MediaAsset mediaAsset)
        {
            MediaAsset = mediaAsset;
            // Success needs a non-blank Path or at least one byte; a null asset, or one with
            // neither, counts as a failure.
            IsSuccess = !string.IsNullOrWhiteSpace(mediaAsset?.Path) || (mediaAsset?.Bytes?.Length > 0);
        }

        public CaptureMediaAsset(Exception exception)
        {
            Exception = exception;
            IsSuccess = false;
        }

        public bool IsSuccess { get; }
        public Exception Exception { get; }
        public MediaAsset MediaAsset { get; }
    }
}
