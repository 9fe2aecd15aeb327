/*
 * An image file name and path tagged with a Guid. The two-argument constructor creates a fresh
 * Guid, while the parameterless one leaves GuidId for the caller or a deserialiser to set.
 */
using System;

namespace Loop.Core.Social.Dto
{
    public class MessageImage
    {
        public MessageImage()
        {
            
        }
        public MessageImage(string _imageFile, string _imagePath)
        {
            ImageFile = _imageFile;
            ImagePath = _imagePath;
            GuidId = Guid.NewGuid();
        }

        public string ImageFile { get; set; }
        public string ImagePath { get; set; }
        public Guid GuidId { get; set; }
    }
}
