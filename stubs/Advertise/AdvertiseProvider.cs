// Stand-in for the ad service, which is not part of this project: it only picks one of the ad
// images named in the AdImages setting.
using System;
using RenneDor.Dornevik.Core.Common;

namespace RenneDor.Dornevik.Advertise
{
    /// <summary>
    /// 广告提供者
    /// </summary>
    public class AdvertiseProvider
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// 从 AdImages 设置中随机取一张广告图片；没有设置时为空串
        /// </summary>
        /// <returns>广告图片</returns>
        public string ProvideAdImage()
        {
            string[] images = AppSettings.AdImages;
            if (images.Length == 0)
            {
                return string.Empty;
            }
            lock (random)
            {
                return images[random.Next(images.Length)];
            }
        }
    }
}
