/*
 * Lists, adds and deletes a user's photos through the photo repository, mapping each Photo to a
 * PhotoContract that also carries a thumbnail path. A new photo always belongs to the signed-in
 * user from contextService, with its creation time set to now.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider;

namespace RenneDor.Dornevik.BusinessServices
{
    public class PhotoService
    {
        private readonly IPhotoRepository photoRepository;
        private readonly ContextService contextService;

        public PhotoService(IPhotoRepository photoRepository, ContextService contextService)
        {
            this.photoRepository = photoRepository;
            this.contextService = contextService;
        }

        public List<PhotoContract> GetPhotos(int userId)
        {
            // ConvertAll passes each repository Photo through ToPhotoContract into a new list.
            return photoRepository.GetPhotos(userId).ConvertAll(ToPhotoContract);
        }

        public PhotoContract AddPhoto(string photoName)
        {
            Photo photo = new Photo { UserId = contextService.User.ID, FullPath = photoName, CreateDate = DateTime.Now };
            return ToPhotoContract(photoRepository.AddPhoto(photo));
        }

        public bool DeletePhoto(int photoId)
        {
            return photoRepository.DeletePhoto(photoId);
        }

        // The thumbnail's path is the photo's with "sourceImage" replaced by "smallImage", as in FeedUtility.
        private static PhotoContract ToPhotoContract(Photo photo)
        {
            // Replace changes every occurrence, so /sourceImage/a.jpg becomes /smallImage/a.jpg. A
            // path without that text is used unchanged as the thumbnail path.
            return new PhotoContract { Id = photo.ID, FullPath = photo.FullPath, ThumbilePath = photo.FullPath.Replace("sourceImage", "smallImage") };
        }
    }
}
