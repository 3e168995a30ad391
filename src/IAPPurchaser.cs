using UnityEngine;
using System;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.Analytics;
using System.Collections.Generic;
using AssemblyCSharp;
using JsonData;

/// <summary>
/// Store listener for Unity IAP. Instance points to the component whose Awake ran last.
/// </summary>
public class IAPPurchaser :MonoBehaviour, IStoreListener
{
		
		/// <summary>
		/// These are static, so once OnInitialized sets both, later InitializePurchasing calls
		/// return early and the product set is never rebuilt.
		/// </summary>
		private static IStoreController m_StoreController;          // The Unity Purchasing system.
		private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
		
		/// <summary>
		/// Fixed ids used only by the Buy50/100/150 methods, independent of the server plan keys.
		/// </summary>
		public static string Buy_50_Coin = "buy1000";
		public static string Buy_100_Coin = "buy5000";
		public static string Buy_150_Coin = "buy10000";

		private static string kProductNameAppleSubscription =  "com.demo.teenpatti";
		private static string kProductNameGooglePlaySubscription =  "com.demo.teenpatti"; 


		public List<string> Itemlist;
		private JsonUtils.GetBuyPlan[]  plans;
		
		public static IAPPurchaser Instance { get; set; }
		
		void Awake ()
		{
				Instance = this;
		}
		
		void Start ()
		{
				if (m_StoreController == null) {
					
				}
		}


/// <summary>
/// Itemlist and plans are replaced on every call, even when already initialized. ProcessPurchase
/// therefore matches against the latest plans, while the store keeps the products from the first
/// initialization.
/// </summary>
public void InitializePurchasing (List<string> list, JsonUtils.GetBuyPlan[] plan)
		{
			Itemlist = list;
			plans = plan;
				// If we have already connected to Purchasing ...
				if (IsInitialized ()) {
						// ... we are done here.
						return;
				}
				
				var builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
			// Every store key is registered as a consumable.
			for (int i = 0; i < list.Count; i++) {
				if (i == list.Count - 1) {
					builder.AddProduct (list [i], ProductType.Consumable);

					builder.
					AddProduct (list[i] , ProductType.Consumable, new IDs(){
						{ kProductNameAppleSubscription, AppleAppStore.Name },
						{ kProductNameGooglePlaySubscription, GooglePlay.Name },
					});
				} else {
					builder.AddProduct (list [i], ProductType.Consumable);
				}
			}
			
        
				// Initialization is asynchronous. Until OnInitialized runs, BuyProductID and
				// RestorePurchases only log and return.
				UnityPurchasing.Initialize (this, builder);
		}
		
		
		private bool IsInitialized ()
		{
				// Only say we are initialized if both the Purchasing references are set.
				return (m_StoreController != null && m_StoreExtensionProvider != null);
		}
		
		
		public void Buy50Coins ()
		{

			BuyProductID (Buy_50_Coin);

		}
		
		
		public void Buy100Coins ()
		{
				BuyProductID (Buy_100_Coin);

		}

		
		public void Buy150Coins ()
		{
				BuyProductID (Buy_150_Coin);
	
		}
		

		public void BuyProduct (string ProductId)
		{
		BuyProductID (ProductId);
		}

		/// <summary>
		/// Failures here are only logged; nothing is shown to the user.
		/// </summary>
		void BuyProductID (string productId)
		{
				if (IsInitialized ()) {
						// ... look up the Product reference with the general product identifier and the Purchasing 
						// system's products collection.
						Product product = m_StoreController.products.WithID (productId);
						
						// If the look up found a product for this device's store and that product is ready to be sold ... 
						if (product != null && product.availableToPurchase) {
								Debug.Log (string.Format ("Purchasing product asychronously: '{0}'", product.definition.id));
								// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
								// asynchronously.
								m_StoreController.InitiatePurchase (product);
						}
						// Otherwise ...
						else {
								// ... report the product look-up failure situation  
								Debug.Log ("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
						}
				}
				// Otherwise ...
				else {
						// ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
						// retrying initiailization.
						Debug.Log ("BuyProductID FAIL. Not initialized.");
				}
		}
		
		
		
		public void RestorePurchases ()
		{
				// If Purchasing has not yet been set up ...
				if (!IsInitialized ()) {
						// ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
						Debug.Log ("RestorePurchases FAIL. Not initialized.");
						return;
				}
				
				// If we are running on an Apple device ... 
				if (Application.platform == RuntimePlatform.IPhonePlayer ||
				    Application.platform == RuntimePlatform.OSXPlayer) {
						// ... begin restoring purchases
						Debug.Log ("RestorePurchases started ...");
						
						// Fetch the Apple store-specific subsystem.
						var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions> ();
						// Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
						// the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
						apple.RestoreTransactions ((result) => {
								// The first phase of restoration. If no more responses are received on ProcessPurchase then 
								// no purchases are available to be restored.
								Debug.Log ("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
						});
				} else {
						// We are not running on an Apple device. No work is necessary to restore purchases.
						Debug.Log ("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
				}
		}




		//
		// --- IStoreListener
		//
		
		public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
		{
				// Purchasing has succeeded initializing. Collect our Purchasing references.
				Debug.Log ("OnInitialized: PASS");
				
				// Overall Purchasing system, configured with products for this application.
				m_StoreController = controller;
				// Store specific subsystem, for accessing device-specific store features.
				m_StoreExtensionProvider = extensions;
		}
		
		
		public void OnInitializeFailed (InitializationFailureReason error)
		{
				// Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
				Debug.Log ("OnInitializeFailed InitializationFailureReason:" + error);
		}
	
		/// <summary>
		/// Called by the store for each new or pending transaction; plans must already be set by
		/// InitializePurchasing.
		/// </summary>
		public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args)
		{
			
			

			// Starts true and is cleared only in the catch. Only an IAPSecurityException marks a
			// receipt fake; any other exception leaves this method.
			bool validPurchase = true;

			// The validator checks the receipt against the store tangle data and this app's
			// identifier.
			var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier);

			try{

				var result = validator.Validate(args.purchasedProduct.receipt);
				
				Debug.Log("Receipt is valid. Contents:");
				foreach (IPurchaseReceipt productReceipt in result) {
					Debug.Log(productReceipt.productID);
					Debug.Log(productReceipt.purchaseDate);
					Debug.Log(productReceipt.transactionID);
				}
			} catch (IAPSecurityException) {
			
				Debug.Log("Invalid receipt, not unlocking content");
				validPurchase = false;

			}

			

			// Complete is returned for both valid and fake receipts, so the store finishes the
			// transaction either way. The server hand-off below is not awaited.
			if (validPurchase) {


		
				
				// Every plan whose StoreKey ordinally equals the purchased id is saved and sent.
				// No match sends nothing, but the transaction still completes.
				for (int i = 0; i < plans.Length; i++) {

					string productId = plans[i].StoreKey;
					
					if (String.Equals (args.purchasedProduct.definition.id, productId, StringComparison.Ordinal)) {
						 
						Debug.Log (string.Format ("ProcessPurchase: 50 coin: '{0}'", args.purchasedProduct.definition.id));
						
						
						Analytics.CustomEvent ("ChipsBuy",new Dictionary<string,object>{
							{"StoreID",args.purchasedProduct.definition.id},
							{"Receipt",args.purchasedProduct.receipt},
						});

						
						// The plan id and receipt are stored in PlayerConfig before SendBuyPlane
						// is called.
						PlayerConfig.SaveIAPData (new JsonUtils.IAPDataPojo () {PlanId = plans [i].PlanId, ReceptDetail = args.purchasedProduct.receipt});
						
						GameController.Instance.SendBuyPlane (plans [i].PlanId, args.purchasedProduct.receipt);
					}

				}
			}
			else{

				// For a fake receipt, analytics records it and IapErrorMessage is posted.
				// ChoosePopScript then closes the buy and VIP dialogs and shows the message.
				Analytics.CustomEvent ("ChipsBuyFake",new Dictionary<string,object>{
					{"StoreID",args.purchasedProduct.definition.id},
					{"Receipt",args.purchasedProduct.receipt},
				});
				this.PostNotification (ChoosePopScript.IapErrorMessage);
				this.PostNotification (ChoosePopScript.IapErrorMessage);
			}
		
				
				// Return a flag indicating wither this product has completely been received, or if the application needs 
				// to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
				// saving purchased products to the cloud, and when that save is delayed. 
				return PurchaseProcessingResult.Complete;
		}




		
		
		public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
		{
				// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
				// this reason with the user to guide their troubleshooting actions.
				Debug.Log (string.Format ("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
		}
}
