using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 照片数据访问
    /// </summary>
    public interface IPhotoRepository
    {
        Photo AddPhoto(Photo photo);

        /// <summary>The user's photos, newest first.</summary>
        List<Photo> GetPhotos(int userId);

        bool DeletePhoto(int photoId);
    }
}
