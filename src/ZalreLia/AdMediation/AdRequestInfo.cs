using System;
using UnityEngine;

namespace ZalreLia.AdMediation
{
    /// <summary>
    /// Values are set by the mediation code through internal setters; outside the assembly every
    /// property except IsRequestFailed is read-only, and IsRequestFailed cannot be seen at all.
    /// </summary>
    public class AdRequestInfo
    {
        private string           placementKey;
        private AdSdk            requestedSdk;
        private AdType           adTypeEnum;
        private RequestType      adRequestType;
        private bool             isRequestSuccessfull;
        private string           currency;
        private string           errorDesc;
        /// <summary>
        /// Stays 0 and currency stays null unless a reward is recorded, so non-rewarded requests
        /// report a zero quantity with no currency.
        /// </summary>
        private int              quantity;
        private bool             isVGPRequested;
        private bool             shouldReleaseReward;
        private bool             isRequestFailed;

        #region Constructor

        /// <summary>
        ///     Initialises the request info for a specific sdk
        /// </summary>
        /// <param name="requestedSdk">Sdk for which the ad is requested</param>
        /// <param name="adTypeEnum">Type of the requested ad</param>
        /// <param name="placementKey">Placement key of the request</param>
        /// <param name="adRequestType">Type of the ad request</param>
        internal AdRequestInfo(AdSdk requestedSdk, AdType adTypeEnum, string placementKey,RequestType adRequestType = RequestType.AD_PRELOAD)
        {
            // placementKey is stored as given, with no null or empty check.
            this.placementKey                  = placementKey;
            this.requestedSdk                  = requestedSdk;
            this.adTypeEnum                    = adTypeEnum;
            // When not passed, the request kind defaults to AD_PRELOAD in both constructors.
            this.adRequestType                 = adRequestType;
        }

        /// <summary>
        ///     Initialises the request info without a specific sdk
        /// </summary>
        /// <param name="adTypeEnum">Type of the requested ad</param>
        /// <param name="placementKey">Placement key of the request</param>
        /// <param name="adRequestType">Type of the ad request</param>
        internal AdRequestInfo(AdType adTypeEnum, string placementKey, RequestType adRequestType = RequestType.AD_PRELOAD)
        {
            this.placementKey                  = placementKey;
            // Without a chosen sdk the request is marked AdSdk.NONE; RequestedSDK has an internal
            // setter so the network can be filled in once one is picked.
            this.requestedSdk                  = AdSdk.NONE;
            this.adTypeEnum                    = adTypeEnum;
            this.adRequestType                 = adRequestType;
        }

        #endregion
         
        #region Properties

          
        /// <summary>
        /// Set apart from IsRequestSuccessfull and never derived from it; both flags start false,
        /// so a fresh instance reads as neither succeeded nor failed until the mediation code sets
        /// one.
        /// </summary>
        internal bool IsRequestFailed {
            get { return isRequestFailed; }
            set { isRequestFailed = value; }
        }

        /// <summary>
        ///     Gets the placement key for which ad was requested
        /// </summary>
        public string PlacementKey { get { return placementKey; } }

        /// <summary>
        ///     Returns sdk for which ad is loaded
        /// </summary>
        public AdSdk RequestedSDK { get { return requestedSdk; } internal set { requestedSdk = value; } }

        /// <summary>
        ///     Returns AdType of requested ad
        /// </summary>
        public AdType AdTypeEnum { get { return adTypeEnum; } }

        /// <summary>
        ///     Returns the type of ad request
        /// </summary>
        public RequestType AdRequestType { get { return adRequestType; } internal set { adRequestType = value; } }

        /// <summary>
        ///     Returns if request was successfull
        /// </summary>
        public bool IsRequestSuccessfull { get { return isRequestSuccessfull; } internal set { isRequestSuccessfull = value; } }

        /// <summary>
        ///     Checks if the reward should be released
        /// </summary>
        public bool ShouldReleaseReward { get { return shouldReleaseReward; } internal set { shouldReleaseReward = value; } }

        /// <summary>
        ///     Checks if VGP is requested
        /// </summary>
        public bool IsVGPRequested { get { return isVGPRequested; } internal set { isVGPRequested = value; } }

        /// <summary>
        ///     Returns the description of error incase of ad failures
        /// </summary>
        public string ErrorDescription { get { return errorDesc; } internal set { errorDesc = value; } }

        /// <summary>
        ///     Returns the currency of reward of a incentivised ad;
        /// </summary>
        public string Currency { get { return currency; } internal set { currency = value; } }

        /// <summary>
        ///     Returns the quantity of reward of a incentivised ad
        /// </summary>
        public int Quantity { get { return quantity; } internal set { quantity = value; } }

        #endregion

        public override string ToString()
        {
            // The summary leaves out errorDesc, shouldReleaseReward and isRequestFailed, so a
            // failure's error text never shows up in this line. Null placementKey or currency
            // print as empty text rather than throwing.
            return string.Format("Placementkey: {0}, requestedSDK: {1}, adType: {2}, AdRequestType: {3}, IsRequestSuccessfull: {4}, Currency: {5}, Quantity: {6}, IsVGP: {7}",
                                          placementKey, requestedSdk, adTypeEnum, adRequestType,isRequestSuccessfull,currency, quantity, IsVGPRequested);
        }

    }
}
