using GoogleMobileAds.Common;
using UnityEngine;
using UnityEngine.Events;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// IN_APP_PURCHASE enums.
    /// </summary>
    public enum PurchaseResolutionType {Failure,Success,Cancelled,InvalidProduct}
    
    /// <summary>
    /// Possible positions for an advertisement.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Screen positions at which an ad view can be placed.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
    
    /// <summary>
    /// Native AD types
    /// </summary>
    public enum NativeAdType {
        CustomTemplate
    }

    /// <summary>
    /// Used to specify a person's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is the first member, so it is the default value of an unset Gender field.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
