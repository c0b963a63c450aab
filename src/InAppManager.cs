/*
 * Runs in-app purchases through OpenIAB for two coin packs. Start maps both SKUs for iOS and
 * Google Play and calls init with the Android public key from GameController, so GameController
 * must exist first. When billing is supported, the handler queries the inventory and stores both
 * prices in PlayerPrefs. PurchaseProduct starts a purchase; on success OnPurchaseSucceded grants
 * coins, shows a popup, consumes the product and unlocks worlds by coin total. Handlers are
 * attached in OnEnable and detached in OnDisable.
 */
using UnityEngine;
using OnePF;
using System.Collections.Generic;



	public class InAppManager : MonoBehaviour {
	
	
	    /// <summary>
	    /// Assigned in Start; billingSupportedEvent reaches loadQuery through it.
	    /// </summary>
	    public static InAppManager instance = null;
		
		
		private	bool _isInitialized = false;
		/// <summary>
		/// Static so other scripts can read it; PurchaseProduct sets it false and a successful
		/// purchase sets it true.
		/// </summary>
		public static bool _purchaseDone = false;
		
		/// <summary>
		/// Holds the latest status text; the query, purchase and consume handlers each overwrite
		/// it.
		/// </summary>
		private string _label = string.Empty;
		private bool _processingPayment = false;
		private Inventory _inventory;
		private const string STORE_ONEPF = "org.onepf.store";
		private const string SKU = "cmb";
		
		public	string inAppPack1;	
		public string inAppPack2;
		
		void Start()
		{
		
			instance = this;
			
		#region	
			// Each pack id is mapped to the same id in both stores, so one SKU string works on
			// every platform.
			OpenIAB.mapSku(inAppPack1, OpenIAB_iOS.STORE, inAppPack1);
			OpenIAB.mapSku(inAppPack2, OpenIAB_iOS.STORE, inAppPack2);

			OpenIAB.mapSku(inAppPack1, OpenIAB_Android.STORE_GOOGLE, inAppPack1);
			OpenIAB.mapSku(inAppPack2, OpenIAB_Android.STORE_GOOGLE, inAppPack2);
		#endregion	
				#region //for Smart inapp Implimentation 
					Options options = new Options();
					// The timeouts are in milliseconds: 20 seconds for the inventory check and 10
					// for store discovery.
					options.checkInventoryTimeoutMs = 20000;
					options.discoveryTimeoutMs = 10000;
					options.checkInventory = false;
					options.verifyMode = OptionsVerifyMode.VERIFY_ONLY_KNOWN;
					// Only the Google Play key is supplied, and it is read from
					// GameController.ins_gamecnt.
					options.storeKeys = new Dictionary<string, string>{
		        	{OpenIAB_Android.STORE_GOOGLE, GameController.ins_gamecnt.publicKeyAndroid},
						};
		    		OpenIAB.init(options);
				#endregion
			
				
		}
		
	    public void loadQuery()
        {
			// The result arrives through queryInventorySucceededEvent or
			// queryInventoryFailedEvent.
			OpenIAB.queryInventory(new string[] {inAppPack1, inAppPack2});
			
        }
		

		
		
		
		#region SUBSCRIBE TO EVENTS
	    public void OnEnable()
		{
			OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
			OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
			OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
			OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
			OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
			// purchaseSucceededEvent has two handlers: one records the status label, the other
			// grants the purchase.
			OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceded;
			OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
			OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
			OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
			OpenIABEventManager.transactionRestoredEvent += transactionRestoredEvent;
		}
		
		
	    public void OnDisable()
		{
			OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
			OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
			OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
			OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
			OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
			OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
			OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
			OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
			OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceded;

			OpenIABEventManager.transactionRestoredEvent -= transactionRestoredEvent;
		}
		#endregion
		
		
		void OnPurchaseSucceded(Purchase purchase)
		{
			// The InApp flag is set for any successful purchase, whatever the SKU.
			PlayerPrefs.SetInt ("InApp", 1);
			PlayerPrefs.Save ();
			_purchaseDone = true;
			#region IAP
				Debug.Log(("Working"));
			// Pack 1 adds 1000 coins and pack 2 adds 5000. For example, 300 coins plus pack 2
			// gives 5300. Any other SKU grants no coins but is still consumed below.
			if(purchase.Sku.Equals(inAppPack1))
			{
				Debug.Log("CoinsAdd");
				PlayerPrefs.SetInt("totalcoins",PlayerPrefs.GetInt("totalcoins") + 1000);
				GameController.ins_gamecnt.popuptext.text = "Pack purchase Successed !!" ;
			
				GameController.ins_gamecnt.popup.SetActive (true);
			}
			else if(purchase.Sku.Equals(inAppPack2))
			{
				PlayerPrefs.SetInt("totalcoins",PlayerPrefs.GetInt("totalcoins") + 5000);
				GameController.ins_gamecnt.popuptext.text = "Pack purchase Successed !!" ;
				
				GameController.ins_gamecnt.popup.SetActive (true);
			}
			
			#endregion
			
			// Consuming the purchase lets the same pack be bought again.
			OpenIAB.consumeProduct(purchase);

			
			_processingPayment = false;
			// Thresholds are checked on the new total, and each world is unlocked at most once:
			// 1000 opens world1 and lvl21, 2500 opens world2 and lvl31, 5000 opens world3 and
			// lvl41. For example, pack 2 bought from 0 coins opens all three at once.
			if(PlayerPrefs.GetInt("world1",0) == 0 && PlayerPrefs.GetInt("totalcoins") >= 1000)
			{
				PlayerPrefs.SetInt("world1",1);
				PlayerPrefs.SetInt("lvl21",1);
			}
			if(PlayerPrefs.GetInt("world2",0) == 0 && PlayerPrefs.GetInt("totalcoins") >= 2500 )
			{
				PlayerPrefs.SetInt("world2",1);
				PlayerPrefs.SetInt("lvl31",1);
			}
			if(PlayerPrefs.GetInt("world3",0) == 0 && PlayerPrefs.GetInt("totalcoins") >= 5000)
			{
				PlayerPrefs.SetInt("world3",1);
				PlayerPrefs.SetInt("lvl41",1);
			}
		}
		
		
		
		public void PurchaseProduct(string good)
		{
            Debug.Log("SuccessFull");
			Debug.Log(string.Empty + good);
			_purchaseDone = false;
			// An empty string is passed as the developer payload.
			OpenIAB.purchaseProduct(good, string.Empty);
		}
        public  void transactionRestoredEvent ( string itemName ) {
			Debug.Log("Restore item "+itemName);
			
        }

        public void restorePurchase()
        {
            Debug.Log("restore");
            OpenIAB.restoreTransactions();


        }
		
		
		
		
		#region PURCHASE CALLBACKS
		// Purchase failed.
		private void OnPurchaseFailed(string error)
		{
			Debug.Log("Purchase failed: " + error);
			_processingPayment = false;
			
			GameController.ins_gamecnt.popuptext.text = "Transaction Failed Try Again Later !!" ;
			
			GameController.ins_gamecnt.popup.SetActive (true);
		}
		
		private void OnTransactionRestored(string sku)
		{
			Debug.Log("Transaction restored: " + sku);
		}
		
		private void OnRestoreSucceeded()
		{
			Debug.Log("Transactions restored successfully");
		}
		
		// Handle restore failure.
		private void OnRestoreFailed(string error)
		{
			Debug.Log("Transaction restore failed: " + error);
		}
		#endregion
		
		
		
		
		#region OpenIAB EVENTS
		
		private void billingSupportedEvent()
		{
			_isInitialized = true;
			Debug.Log("billingSupportedEvent");
			// The inventory is queried only after billing is confirmed as supported.
			instance.loadQuery ();
			
		}
		
		private void billingNotSupportedEvent(string error)
		{
			Debug.Log("billingNotSupportedEvent: " + error);
		}
		
		private void queryInventorySucceededEvent(Inventory inventory)
		{
			Debug.Log("queryInventorySucceededEvent: " + inventory);

            if (inventory!=null) {
                _label = inventory.ToString();
                _inventory = inventory;

						// .Price is read directly from GetSkuDetails, so both packs must be
						// present in the returned inventory.
						PlayerPrefs.SetString ("product_1", _inventory.GetSkuDetails(inAppPack1).Price);
						PlayerPrefs.SetString ("product_2", _inventory.GetSkuDetails(inAppPack2).Price);
						PlayerPrefs.Save ();
				
				
			}

			
			
			
		}
		
		private void queryInventoryFailedEvent(string error)
		{
			Debug.Log("queryInventoryFailedEvent: " + error);
			
			_label = error;
		}
		
		private void purchaseSucceededEvent(Purchase purchase)
		{
			Debug.Log("purchaseSucceededEvent: " + purchase);
			
			_label = "PURCHASED:" + purchase.ToString();
		}
		
		private void purchaseFailedEvent(int errorCode, string errorMessage)
		{
			Debug.Log("purchaseFailedEvent: " + errorMessage);
			
			_label = "Purchase Failed: " + errorMessage;
			// Shows the same failure popup text that OnPurchaseFailed uses.
			GameController.ins_gamecnt.popuptext.text = "Transaction Failed Try Again Later !!" ;
			
			GameController.ins_gamecnt.popup.SetActive (true);
		}
		
		private void consumePurchaseSucceededEvent(Purchase purchase)
		{
			Debug.Log("consumePurchaseSucceededEvent: " + purchase);
			
			_label = "CONSUMED: " + purchase.ToString();
		}
		
		private void consumePurchaseFailedEvent(string error)
		{
			Debug.Log("consumePurchaseFailedEvent: " + error);
			
			_label = "Consume Failed: " + error;
		}
		#endregion
}
