/*
 * Event arguments that carry one media asset to event handlers.
 */
using System;

namespace Loop.Core.Social.Media
{
    public class MediaEventArgs : EventArgs
    {
        public MediaAsset Media { get; }

        public MediaEventArgs(MediaAsset media)
        {
            Media = media;
        }
    }
}
