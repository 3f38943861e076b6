using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 照片数据访问
    /// </summary>
    public interface IPhotoRepository
    {
        /// <summary>Stores the photo and returns it with its ID.</summary>
        Photo AddPhoto(Photo photo);

        /// <summary>The user's photos, newest first.</summary>
        List<Photo> GetPhotos(int userId);

        /// <summary>Deletes the photo with this id; true when a row was deleted.</summary>
        bool DeletePhoto(int photoId);
    }
}
