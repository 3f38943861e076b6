/*
 * Builds an advertisement contract whose image comes from the advertise provider. The two-argument
 * constructor supplies that provider.
 */
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.Advertise;
using RenneDor.Dornevik.Core.Common;

namespace RenneDor.Dornevik.BusinessServices
{
    public class AdService
    {
         private readonly VisitedService visitedService;
        private readonly AdvertiseProvider provider;


        public AdService()
        { }
        public AdService(VisitedService visitedService, AdvertiseProvider provider)
        {
            this.visitedService = visitedService;
            this.provider = provider;
        }
        /// <summary>
        /// Each call asks the provider again, so every returned contract carries whatever image the
        /// provider gives at that moment.
        /// </summary>
        public AdContract GetAdvertise()
        {
            return new AdContract
                {
                    AdImage = provider.ProvideAdImage()
                };
        }
    }
}
