namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This interface represents all of the information pertaining to an in-app
    /// purchase that is not completed by a default SKU handler. The attached Video AdMob
    /// Sample has a demonstration of how to use this interface to complete a standard in-app
    /// purchase.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product identifier associated with this purchase.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }
  
        /// <summary>
        /// Records the purchase resolution.
        /// </summary>
        /// <param name="resolution">The purchase resolution.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary>
    /// This interface represents all of the information pertaining to an in-app
    /// purchase that a default SKU handler can fulfill.
    /// </summary>
    public interface IInAppPurchaseResult
    {
  
        /// <summary>
        /// Gets the product identifier associated with this purchase.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }
  
        /// <summary>
        /// Finishes the purchase. This indicates to the SDK that you have successfully fulfilled
        /// the purchase and that you will not be providing a PurchaseResolutionType to the
        /// result. This is the only viable way to complete a default SKU handled purchase.
        /// </summary>
        void FinishPurchase();
    }

    /// <summary>
    /// This interface is implemented by clients that wish to purchase ad-free ads within a Video AdMob 
    /// application. 
    /// Usually, the best option for completing an in-app purchase in your Video AdMob 
    /// application is to set up a default SKU handler. Any SKU pointed to the handler 
    /// will immediately dispatch a request to <see cref="IInAppPurchase.ProcessCompletedInAppPurchase"/>
    /// passing the SKU. Results can be passed to the <see cref="IInAppPurchaseResult"/> instance
    /// which is supplied in that method.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes an in-app purchase that has been completed. This method is invoked on any
        /// resolution of an in-app purchase. The purchase can either be successful or a 
        /// subsequent failure from a subscription or other source. It is important to handle both 
        /// in your code.
        /// </summary>
        /// <param name="result">The purchase that is being processed.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determines if the purchase is valid based on the SKU being purchased.
        /// 
        /// This method is optional and is just called before a purchase is going to be
        /// sent to the handler. If it returns false, the <see cref="IInAppPurchase.ProcessCompletedInAppPurchase"/>
        /// method won't be called. This allows for opportunities of using this type to be
        /// explicitly disabled (such as for all PROD builds but not DEV builds).
        /// </summary>
        /// <returns><c>true</c>, if the SKU should be handled by this handle and have the
        /// purchase processed, <c>false</c> if not.</returns>
        /// <param name="sku">The product identifier for the purchase.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the Android public key. The Android public key is only used on Android and
        /// should otherwise be "null".
        /// </summary>
        /// <value>The android public key string.</value>
        string AndroidPublicKey { get; }
    }

    /// <summary>
    /// This interface is implemented by clients that wish to process custom in-app purchases that
    /// don't allow for a default SKU handler to be used.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes an custom in-app purchase that has been completed. This method is invoked on any
        /// resolution of an in-app purchase. The purchase can either be successful or a 
        /// subsequent failure from a subscription or other source. It is important to handle both 
        /// in your code.
        /// </summary>
        /// <param name="purchase">The purchase that is being processed.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    /// <summary>
    /// Represents the resolution of an in-app purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Indicates that the purchase was a failure.
        /// </summary>
        Failure,

        /// <summary>
        /// Indicates that the purchase was a success.
        /// </summary>
        Success,

        /// <summary>
        /// Indicates that the purchase was cancelled. This is usually the case if a user hit the 
        /// back button or otherwise superseded the purchase by interacting with the operating
        /// system independently of the in-app purchase. This can occur, for example, after you've 
        /// been showing your user their Android generic purchasing menu and they decide to hit the 
        /// home button. If the device didn't allow for the Android menu to track the cancellation,
        /// you need to do it yourself.
        /// </summary>
        Cancelled,

        /// <summary>
        /// Indicates that the purchase cannot be completed because the SKU describes an 
        /// invalid product.
        /// </summary>
        InvalidProduct,
    }
}
