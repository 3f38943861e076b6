/*
 * Stores, lists and deletes a user's photo rows through the base repository's Insert, Query and
 * Execute helpers.
 */
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class PhotoRepository : Repository, IPhotoRepository
    {
        public Photo AddPhoto(Photo photo)
        {
            Insert(photo);
            // Insert has already set the photo's ID.
            return photo;
        }

        public List<Photo> GetPhotos(int userId)
        {
            return Query<Photo>("select * from Photo where UserId = @userId order by CreateDate desc, ID desc", new { userId });
        }

        public bool DeletePhoto(int photoId)
        {
            // False when no row had that ID.
            return Execute("delete from Photo where ID = @photoId", new { photoId }) > 0;
        }
    }
}
