/*
 * Passes Google in-app billing events from the Prime31 GoogleIABManager to the scene's StoreGUI.
 * OnEnable subscribes the handlers and OnDisable removes exactly the same set, so events arrive
 * only while the component is enabled and no stale delegate stays on the static events. Inventory,
 * purchase and consume results go to StoreGUI; billing support and verification events are only
 * logged.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class NewGoogleIABEventListener : MonoBehaviour
{
	private StoreGUI storeGUI;
		
	// Use this for initialization
	void Start () {
		// The forwarding handlers use this reference, so a StoreGUI must be in the scene when
		// Start runs.
		storeGUI = (StoreGUI)Object.FindObjectOfType(typeof(StoreGUI));
	}
	
	void OnEnable()
	{
		// Listen to all events for illustration purposes
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}


	void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	
	void billingSupportedEvent()
	{
		Debug.Log( "billingSupportedEvent" );
	}
	
	
	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "billingNotSupportedEvent: " + error );
	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		// On success the error is empty and both lists are passed; note the argument order, skus
		// before purchases.
		storeGUI.productsAreListed(true, string.Empty, skus, purchases);
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
		Debug.Log( "queryInventoryFailedEvent: " + error );
		// On failure both lists are null, so StoreGUI must check the flag before reading them.
		storeGUI.productsAreListed(false, error, null, null);
	}
	
	
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		// Nothing is forwarded here; StoreGUI hears about the purchase only through
		// purchaseSucceededEvent.
		Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}

	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "purchaseSucceededEvent: " + purchase );
		storeGUI.purchaseSuccessful(purchase);
	}
	
	
	void purchaseFailedEvent( string error, int response )
	{
		Debug.Log( "purchaseFailedEvent: " + error );
		// The response code is dropped, and consume failures below call the same method, so
		// StoreGUI receives only the error text and cannot tell the two failures apart.
		storeGUI.purchaseFailed(error);
	}

	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
		storeGUI.consumeSuccessful(purchase);
	}
	
	
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
		storeGUI.purchaseFailed(error);
	}
}
