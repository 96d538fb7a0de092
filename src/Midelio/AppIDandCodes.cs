using Midelio;

namespace Midelio
{
	/// <summary>
	/// CONSUMABLE is 0, which is also the default value.
	/// </summary>
	public enum BFKIAPType
	{
		CONSUMABLE,
		NONCONSUMABLE
	}
}

/// <summary>
/// Here SOFT is 1, while in BFKItemKeys SOFT is 0, so do not cast between the two enums.
/// </summary>
public enum BFKCurrencyKeys
{
	MONEY,
	SOFT,
	HARD
}

public enum BFKItemKeys
{
	SOFT,
	HARD,
	XP
}

namespace Midelio
{
	public enum BFKSocialLeaderboardKeys{
		LEADERBOARD_1
	}

	public enum BFKSocialLeaderboardValues{
		VALUE_1
	}

	public enum BFKSocialAchievementKeys{
		ACHIEV_1,
		ACHIEV_2
	}

	public enum BFKSocialAchievementValues{
		VALUE_1,
		VALUE_2
	}

	/// <summary>
	/// ToString() returns these exact lowercase names, so renaming a member changes any string
	/// built from it.
	/// </summary>
	public enum BFKStoreIds
	{
		diamonds_pack_1,
		diamonds_pack_2,
		diamonds_pack_3,
		diamonds_pack_4
	}

	/// <summary>
	/// Explicit values fix None at 0, which is the default.
	/// </summary>
	public enum BFKPanelName{
		None = 0,
		Info = 1,
		SelectPicture = 2,
		EditPhoto = 3
	}
}

/// <summary>
/// Unnumbered members continue from 3, so TopRight is 4 and BottomRight is 8.
/// </summary>
public enum TouchPosition
{
	Top = 0, //top middle
	Middle = 1, //middle center
	Bottom = 2,//button Middle
	TopLeft = 3, //top left
	TopRight,
	MiddleLeft,
	MiddleRight,
	BottomLeft,
	BottomRight
}


	/// <summary>
	/// Explicit values 41 to 43, so 0 names no member.
	/// </summary>
	public enum Platform
	{
		Google = 41,
		Apple = 42,
		Amazon = 43
	}



	/// <summary>
	/// Select Analytics Platform
	/// </summary>
	public enum Analytics
	{
		/// <summary>
		/// Flurry follows Google and is therefore 17. NoAnalytics is 0.
		/// </summary>
		NoAnalytics,
		Google = 16,
		Flurry
	}

namespace AnimationOrTween
{
	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward are negatives of each other, and Toggle is 0.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1
	}

	public enum DisableCondition
	{
		/// <summary>
		/// Uses the same -1/0/1 layout as Direction.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1
	}

	public enum EnableCondition
	{
		/// <summary>
		/// DoNothing is 0, the default.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2
	}
}

/// <summary>
/// All ChartBoost Enums below this Line
/// </summary>
#region ChartBoost
namespace ChartboostSDK
{
public enum CBLevelType{

	/// <summary>
	/// Starts at 1, so the default value 0 names no member.
	/// </summary>
	HIGHEST_LEVEL_REACHED = 1,
	
	CURRENT_AREA = 2,
	
	CHARACTER_LEVEL = 3,
	
	OTHER_SEQUENTIAL = 4,
	
	OTHER_NONSEQUENTIAL = 5,
}

/// <summary>
/// Explicit values 0 to 3.
/// </summary>
public enum CBClickError{
	
	UriInvalid = 0,
	
	UriUnrecognized =1,
	
	AgeGateFailure =2,
	
	Internal = 3,
}

public enum CBStatusBarBehavior{
	
	/// <summary>
	/// Ignore is 0, the default.
	/// </summary>
	Ignore = 0,
	
	RespectButtons =1,
	
	Respect =2,	
}
}
#endregion
/// <summary>
///  All ChartBoost Enums above this Line..
/// </summary>


/// <summary>
/// AdMob Enums are present below this line
/// </summary>
#region Admob Enums
namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Internal, so only code in this assembly can implement or use it.
    /// </summary>
    internal interface IAdLoaderClient
    {
        event System.EventHandler<Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event System.EventHandler<Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(Api.AdRequest request);
    }

    internal interface IBannerClient
    {
        event System.EventHandler<System.EventArgs> OnAdLoaded;

        event System.EventHandler<Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event System.EventHandler<System.EventArgs> OnAdOpening;

        event System.EventHandler<System.EventArgs> OnAdClosed;

        event System.EventHandler<System.EventArgs> OnAdLeavingApplication;

        void CreateBannerView(string adUnitId, Api.AdSize adSize, Api.AdPosition position);

        void LoadAd(Api.AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }

    // Defines a client that handles native styled ads delegates.
    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();
        byte[] GetImageByteArray(string key);
        System.Collections.Generic.List<string> GetAvailableAssetNames();
        string GetText(string key);
        void PerformClick(string assetName);
        void RecordImpression();
    }
    
    internal interface INativeExpressAdClient
    {
        event System.EventHandler<System.EventArgs> OnAdLoaded;

        event System.EventHandler<Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event System.EventHandler<System.EventArgs> OnAdOpening;

        event System.EventHandler<System.EventArgs> OnAdClosed;

        event System.EventHandler<System.EventArgs> OnAdLeavingApplication;

        void CreateNativeExpressAdView(string adUnitId, Api.AdSize adSize, Api.AdPosition position); 

        void LoadAd(Api.AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }
}
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The set of gender values supported by AdMob when targeting ad requests.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so an unset value reads as Unknown.
        /// </summary>
        Unknown, // Specifies an unspecified gender.
        Male, // Specifies a male gender.
        Female // Specifies a female gender.
    }


    /// <summary>
    /// Defines the set of states for ICustomInAppPurchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is 0, so an unset resolution reads as Failure.
        /// </summary>
        Failure, // Specifies a failed purchase.
        Success, // Specifies a successful purchase.
        Cancelled, // Specifies a cancelled transaction.
        InvalidProduct // The product ID is not found in the Play Store.
    }
    
    /// <summary>
    /// A listener that the developer provides to handle purchase consumption.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Return the product ID for this purchase.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Record the resolution for the purchase.
        /// </summary>
        /// <param name="resolution">
        /// Resolution for the current purchase.
        /// </param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
    
    
    /// <summary>
    /// A listener that the developer provides to handle a valid purchase post completion.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Handle the completed purchase.
        /// </summary>
        /// <param name="result">
        /// The result containing the successfully purchased item.
        /// </param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Indicates if the product supplied is in the set of defined product configurations.
        /// </summary>
        /// <returns>
        /// True if the product is defined; false otherwise.
        /// </returns>
        /// <param name="sku">
        /// The product ID to validate.
        /// </param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Return the public key needed to verify purchase signature through the Google Play Store.
        /// </summary>
        string AndroidPublicKey { get; }
    }

    /// <summary>
    /// This class is a encapsulation of a completed in app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// The product id of the purchased product.
        /// </summary>
        /// <value>
        /// The product id.
        /// </value>
        string ProductId { get; }

        /// <summary>
        /// Marks the purchase as completed.
        /// </summary>
        void FinishPurchase();
    }
    /// <summary>
    /// ICustomInAppPurchaseProcessor provides a callback to implement custom app purchase transactions.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes a completed custom in app purchase.
        /// </summary>
        /// <param name="purchase">
        /// Purchase item.
        /// </param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    /// <summary>
    /// An enumerated type for listing supported native ad types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// This is the only member, so it is also the default.
        /// </summary>
        CustomTemplate,
    }
}
#endregion
#region AdMobBanner Enums
    public enum AdmobBannerSize
    {
        /// <summary>
        /// Banner is 0, the default size.
        /// </summary>
        Banner,
        MediumRectangle,
        IABBanner,
        Leaderboard,
        SmartBanner
    }
#endregion
/// <summary>
/// AdMob Enums are present above this line
/// </summary>
#region Imageeffects
namespace UnitySampleAssets.ImageEffects
{
    /// <summary>
    /// Bloom screen blend mode.
    /// </summary>
    public enum BloomScreenBlendMode
    {
        Screen = 0,
        Add = 1,
    }

    /// <summary>
    /// Bokeh (out of focus) flags.
    /// </summary>
    [System.Flags]
    public enum BokehDestination
    {
        
        /// <summary>
        /// BackgroundAndForeground is 0x3, equal to Background | Foreground.
        /// </summary>
        Background = 0x1,
        Foreground = 0x2,
        BackgroundAndForeground = 0x3,
    }
}
namespace UnitySampleAssets.ImageEffects
{
    /// <summary>
    /// Color correction mode.
    /// </summary>
    public enum ColorCorrectionMode
    {
        Simple = 0,
        Advanced = 1,
    }
}
namespace UnitySampleAssets.ImageEffects
{
    public enum Dof34QualitySetting
    {

        /// <summary>
        /// Starts at 1, so the default value 0 names no member.
        /// </summary>
        OnlyBackground = 1,
        BackgroundAndForeground = 2,
    }
}
namespace UnitySampleAssets.ImageEffects
{
    /// <summary>
    /// Blur quality.
    /// </summary>
    public enum DofBlurriness
    {
        /// <summary>
        /// Values are 1, 2 and 4, not consecutive.
        /// </summary>
        Low = 1,
        High = 2,
        VeryHigh = 4,
    }
}
namespace UnitySampleAssets.ImageEffects
{
    /// <summary>
    /// Blur resolution.
    /// </summary>
    public enum DofResolution
    {
        /// <summary>
        /// Values start at 2, so 0 and 1 name no member.
        /// </summary>
        High = 2,
        Medium = 3,
        Low = 4,
    }
}

namespace UnitySampleAssets
{
    /// <summary>
    /// Edge detect mode.
    /// </summary>
    public enum EdgeDetectMode
    {
        /// <summary>
        /// Explicit values 0 to 3.
        /// </summary>
        TriangleDepthNormals = 0,
        RobertsCrossDepthNormals = 1,
        SobelDepth = 2,
        SobelDepthThin = 3,
    }

}

namespace UnitySampleAssets
{
    namespace ImageEffects
    {
        /// <summary>
        /// HDR bloom mode.
        /// </summary>
        public enum HDRBloomMode
        {
            /// <summary>
            /// Auto is 0, the default.
            /// </summary>
            Auto = 0,
            On = 1,
            Off = 2,
        }
    }

}

        public enum LightShaftsShadowmapMode
        {
            /// <summary>
            /// Declared outside any namespace.
            /// </summary>
            Dynamic = 0,
            Static = 1,
        }
#endregion
  

namespace Midelio
{
/// <summary>
/// Implicit values 0 to 5 in this order, so reordering members changes any stored number.
/// </summary>
public enum GameFlowUse{
		PlayAgain,
		GoToMenu,
		GameWon,
		GameLost,
		Pause,
		Unpause,
	}
}
