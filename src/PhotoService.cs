using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects;

namespace RenneDor.Dornevik.BusinessServices
{
    public class PhotoService
    {
        public List<PhotoContract> GetPhotos(int userId)
        {
            List<PhotoContract> photos = new List<PhotoContract>();

            for (int i = 0; i < 10; i++)
            {
                PhotoContract photo = new PhotoContract
                {
                    Id = 0,
                    FullPath = "aaa",
                    ThumbilePath = "sss"
                };
                photos.Add(new PhotoContract());                
            }
            return photos;
        }

        public PhotoContract AddPhoto(string photoName)
        {
            PhotoContract photo = new PhotoContract();

            return photo;
        }

        public bool DeletePhoto(int photoId)
        {
            return true;
        }
    }
}
