/*
 * Runs an in-game store with Unity's immediate-mode GUI and drives in-app billing through
 * GoogleIAB. Another script's OnGUI calls storeGUI or storeTeamSelectGUI. Their buttons start a
 * purchase or a consume, and the result methods below update the flags and the GameGlobals
 * counters. A single inventory query per instance fills the price labels and the consume flags.
 * Start must run before any GUI call, because it resolves gameGlobals, picks the skin and
 * initialises billing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Prime31;

public class StoreGUI : MonoBehaviour
{
	
	//objects
	public GUISkin guiSkin;
	/// <summary>
	/// Shared game state found in Start. It supplies the gScreenSize scale factor, the smash and
	/// nitro counters and the unlock flag, and saveTotalCashAndPowerAndMagnets persists them.
	/// </summary>
	private GameGlobals gameGlobals;
	private Texture2D loaderTexture;
	private float loaderTextureAngle;
	private Vector2 loaderTextureSize;
	private Vector2 loaderTexturePos;
	private Rect loaderTextureRect;
	private Vector2 loaderTexturePivot;
	private float lastLoaderRotateTime;
	
	//flags
	public bool isBuyAlert = false;
	public bool isStoreDialogOpen = false;
	public bool isDisplayLoader = false;
	/// <summary>
	/// Set to 1 when a buy button is pressed, 2 after a successful purchase or consume, and 4 on
	/// failure. A cancel resets it to 0.
	/// </summary>
	public int purchasedStatus = 0; // 0 nothing  1 purchasing 2 purchased 3 cancelled 4 failed
	private bool isProductsListed = false;
	public Texture2D storeItemBack;
	private bool isProductsListedSuccesFully = false;
	public Texture2D succesfullCheckTexture;
	private AdsUtil adsUtil;
	public string purchaseError = string.Empty;
	/// <summary>
	/// Button labels stay "..." until a successful productsAreListed copies the store prices in.
	/// </summary>
	private string smashPrice = "...";
	private string nitroPrice = "...";
	private string removeAdsPrice = "...";
	
	// product ids
	//com.wtb14.smash
	//com.wtb14.nitro
	//com.wtb14.removeads
	
	private List<GooglePurchase> myPurchases;
	/// <summary>
	/// True while a smash purchase is still owned, either reported by the inventory or just bought.
	/// The next buy tap then consumes it before buying again.
	/// </summary>
	private bool isToConsumeSmashProduct;
	private bool isToConsumeNitroProduct;
	
	public Texture2D lockedTexture;
	/// <summary>
	/// Makes queryInventory run at most once per component. Only Start resets it.
	/// </summary>
	private bool productsRequested = false;
	
	private void Start ()
	{
		gameGlobals = (GameGlobals)GameObject.FindObjectOfType(typeof(GameGlobals));	
		adsUtil = (AdsUtil)GameObject.FindObjectOfType(typeof(AdsUtil));	
		
		// Loader size is 74 units times the scale. For example, gScreenSize 2 gives a 148x148
		// texture centred horizontally and 134 pixels above the bottom edge.
		loaderTextureSize = new Vector2(74 * gameGlobals.gScreenSize , 74 * gameGlobals.gScreenSize);
		loaderTexturePos = new Vector2(Screen.width / 2,Screen.height - 67 * gameGlobals.gScreenSize);
		
		isStoreDialogOpen = false;
		isBuyAlert = false;
		isProductsListed = false;
		isProductsListedSuccesFully = false;
		purchasedStatus = 0; // nothing
		isDisplayLoader = false;
		productsRequested = false;
		
				
		// The skin follows the scale factor, and 6X and 8X reuse the 4X skin. A value matching no
		// branch keeps whatever guiSkin was assigned in the inspector.
		if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_1X)
		{
			guiSkin = (GUISkin)Resources.Load("500Skin1X", typeof(GUISkin));
		}
		else if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_1_5X)
		{
			guiSkin = (GUISkin)Resources.Load("500Skin1_5X", typeof(GUISkin));
		}
		else if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_2X)
		{
			guiSkin = (GUISkin)Resources.Load("500Skin2X", typeof(GUISkin));
		}	
		else if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_3X)
		{
			guiSkin = (GUISkin)Resources.Load("500Skin3X", typeof(GUISkin));
		}
		else if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_4X)
		{
			guiSkin = (GUISkin)Resources.Load("500Skin4X", typeof(GUISkin));
		}
		else if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_6X)
		{
			guiSkin = (GUISkin)Resources.Load("500Skin4X", typeof(GUISkin));
		}
		else if(gameGlobals.gScreenSize == GameGlobals.GAME_SCREEN_SIZE_8X)
		{
			guiSkin = (GUISkin)Resources.Load("500Skin4X", typeof(GUISkin));
		}		
		
		loaderTexture = (Texture2D)Resources.Load("png/loder_4x", typeof(Texture2D));		
		// Billing is initialised here, and every later purchase, consume or query call relies on
		// it.
		GoogleIAB.init( "YOUR_GOOGLE_PLAY_PUBLIC_KEY" );
	}
		
	
	public void storeGUI()
	{
	
		if(isStoreDialogOpen)storeInternalGUI();
	
	}
	
	/// <summary>
	/// The inventory query is requested every frame while locked, but only the first call does
	/// anything. The lock icon and a buy button labelled with the removeads price show until
	/// gIsFantasyCupUnlocked is set. After that, a check texture is drawn in the button's place.
	/// </summary>
	public void storeTeamSelectGUI()
	{
		if(!gameGlobals.gIsFantasyCupUnlocked)
		{
			requestProductsData();
			
			GUI.DrawTexture (new Rect(Screen.width/2 + 150 * gameGlobals.gScreenSize,Screen.height/2 - (60 + 55) * gameGlobals.gScreenSize,60 * gameGlobals.gScreenSize,60 * gameGlobals.gScreenSize) ,lockedTexture );
		
			if(GUI.Button( new Rect(Screen.width/2 + 140 * gameGlobals.gScreenSize,Screen.height/2 + 80 * gameGlobals.gScreenSize,80 * gameGlobals.gScreenSize,30 * gameGlobals.gScreenSize), removeAdsPrice , guiSkin.FindStyle("but_buy")))
			{	
				GoogleIAB.purchaseProduct( "com.wtb14.removeads" );
				purchasedStatus = 1;
				isDisplayLoader = true;
				
			}
		}
		else
		{
			GUI.DrawTexture (new Rect(Screen.width/2 + 140 * gameGlobals.gScreenSize,Screen.height/2 + 80 * gameGlobals.gScreenSize,80 * gameGlobals.gScreenSize,30 * gameGlobals.gScreenSize) ,succesfullCheckTexture );
		}
	}
	
	/// <summary>
	/// Draws two product rows 60 scaled units apart, each a background strip, a title and a price
	/// button, plus an exit button.
	/// </summary>
	void storeInternalGUI()
	{
		
		// store items back
		GUI.DrawTexture (new Rect(Screen.width/2 - 100 * gameGlobals.gScreenSize,Screen.height/2 - 80 * gameGlobals.gScreenSize,204 * gameGlobals.gScreenSize,40 * gameGlobals.gScreenSize) ,storeItemBack );
		
		// tit le
		GUI.Label(new Rect(Screen.width /2 - 84 * gameGlobals.gScreenSize,Screen.height/2 - 70 * gameGlobals.gScreenSize,100 * gameGlobals.gScreenSize,20 * gameGlobals.gScreenSize), "SMASH x 30" , guiSkin.FindStyle("CarterOne32_left"));
		
		if(GUI.Button( new Rect(Screen.width/2 + 20 * gameGlobals.gScreenSize,Screen.height/2 - 75 * gameGlobals.gScreenSize,80 * gameGlobals.gScreenSize,30 * gameGlobals.gScreenSize), smashPrice , guiSkin.FindStyle("but_buy")))
		{	
			// If an earlier smash purchase is still owned, it is consumed first. consumeSuccessful
			// then starts the new purchase, so one tap leads to both steps.
			if(isToConsumeSmashProduct)
			GoogleIAB.consumeProduct( "com.wtb14.smash" );
			else
			GoogleIAB.purchaseProduct( "com.wtb14.smash" );
			purchasedStatus = 1;
			isDisplayLoader = true;
			
		}
		
		// store items back
		GUI.DrawTexture (new Rect(Screen.width/2 - 100 * gameGlobals.gScreenSize,Screen.height/2 - 20 * gameGlobals.gScreenSize,204 * gameGlobals.gScreenSize,40 * gameGlobals.gScreenSize) ,storeItemBack );
		
		// tit le
		GUI.Label(new Rect(Screen.width /2 - 84 * gameGlobals.gScreenSize,Screen.height/2 - 10 * gameGlobals.gScreenSize,100 * gameGlobals.gScreenSize,20 * gameGlobals.gScreenSize), "NITRO x 20" , guiSkin.FindStyle("CarterOne32_left"));
		
		
		if(GUI.Button( new Rect(Screen.width/2 + 20 * gameGlobals.gScreenSize,Screen.height/2 - 15 * gameGlobals.gScreenSize,80 * gameGlobals.gScreenSize,30 * gameGlobals.gScreenSize), nitroPrice , guiSkin.FindStyle("but_buy")))
		{	
			if(isToConsumeNitroProduct)
			GoogleIAB.consumeProduct( "com.wtb14.nitro" );
			else
			GoogleIAB.purchaseProduct( "com.wtb14.nitro" );
			
			purchasedStatus = 1;
			isDisplayLoader = true;
		}
		
		
		// Closing hides the dialog and the loader but leaves purchasedStatus as it is.
		if(GUI.Button( new Rect(Screen.width/2 + 124 * gameGlobals.gScreenSize,Screen.height/2 - (52 + 70) * gameGlobals.gScreenSize,64 * gameGlobals.gScreenSize,64 * gameGlobals.gScreenSize), string.Empty , guiSkin.FindStyle("exit")))
		{	
			isStoreDialogOpen = false;
			isBuyAlert = false;
			isDisplayLoader = false;
		}
		
	}
	
	/// <summary>
	/// Records the error text for display, ends the loader and marks the status as failed.
	/// </summary>
	public void purchaseFailed( string error )
	{
		Debug.Log( "purchase failed with error: " + error );
		purchasedStatus = 4;
		purchaseError = error;
		isDisplayLoader = false;
		//ad free
		if(error.Contains("response: 7:"))
		{
			gameGlobals.gIsFantasyCupUnlocked = true;
			gameGlobals.saveTotalCashAndPowerAndMagnets();
		}
		
	}
	
	
	public void purchaseCancelled( string error )
	{
		Debug.Log( "purchase cancelled with error: " + error );
		isDisplayLoader = false;
		purchasedStatus = 0;
	}
	
	
	/// <summary>
	/// Credits the purchase: smash adds 30 (5 becomes 35) and nitro adds 20. Both mark the item as
	/// owned so the next tap consumes it first. removeads sets the unlock flag. The save runs for
	/// every product, matched or not.
	/// </summary>
	public void purchaseSuccessful( GooglePurchase purchase )
	{
		Debug.Log( "purchased product: " + purchase );
		purchasedStatus = 2;
		isDisplayLoader = false;
		
		if(purchase.productId.Equals("com.wtb14.smash"))
		{	
			gameGlobals.gSmashCount += 30;
			isToConsumeSmashProduct = true;
		}
		else if(purchase.productId.Equals("com.wtb14.nitro"))
		{	
			gameGlobals.gNitroCount += 20;
			isToConsumeNitroProduct = true;
		}
		else if(purchase.productId.Equals("com.wtb14.removeads"))
		{	
			gameGlobals.gIsFantasyCupUnlocked = true;
		}
		
		//save
		gameGlobals.saveTotalCashAndPowerAndMagnets();
		
	}
	
	/// <summary>
	/// Grants nothing itself. It clears the owned flag and at once starts the purchase again, and
	/// the credit arrives later through purchaseSuccessful. Status 2 and the hidden loader are set
	/// here even though that purchase is still pending, and nothing is saved.
	/// </summary>
	public void consumeSuccessful( GooglePurchase purchase)
	{
		Debug.Log( "purchased product: " + purchase );
		purchasedStatus = 2;
		isDisplayLoader = false;
		
		if(purchase.productId.Equals("com.wtb14.removeads"))
		{	
			gameGlobals.gIsFantasyCupUnlocked = true;
		}
		
		
		if(purchase.productId.Equals("com.wtb14.smash"))
		{	
			isToConsumeSmashProduct = false;
			GoogleIAB.purchaseProduct( "com.wtb14.smash" );
		}		
		else if(purchase.productId.Equals("com.wtb14.nitro"))
		{	
			isToConsumeNitroProduct = false;
			GoogleIAB.purchaseProduct( "com.wtb14.nitro" );
		}	
		
		
	}
	
	/// <summary>
	/// Calling this while the dialog is open does nothing. Otherwise it shows the loader, which
	/// productsAreListed later clears.
	/// </summary>
	public void openStoreDialog()
	{
		if(!isStoreDialogOpen)
		{
			isStoreDialogOpen = true;
			isDisplayLoader = true;
			requestProductsData();
		}
	}
	
	public void closeStoreDialog()
	{
		isDisplayLoader = false;
		isStoreDialogOpen = false;
	} 
	
	
	/// <summary>
	/// All three product ids are queried together, so a single result call fills every price.
	/// </summary>
	void requestProductsData()
	{
		if(productsRequested == true)
		{
			return;
		}
		
		productsRequested = true;
		Debug.Log("requestProductsData" + Time.time);
		string[] productIdentifiers = new string[] { "com.wtb14.smash", "com.wtb14.nitro", "com.wtb14.removeads" };
		GoogleIAB.queryInventory( productIdentifiers );
	}
	
	/// <summary>
	/// Runs when the inventory result comes back and ends the loader either way. On success, owned
	/// consumables set their consume flags and an owned removeads sets the unlock flag. The prices
	/// are then copied. On failure the prices stay "..." and the flags are unchanged.
	/// </summary>
	public void productsAreListed( bool isSuccesful , string desc , List<GoogleSkuInfo> skus, List<GooglePurchase> purchases )
	{
		
		isProductsListed = true;
		isDisplayLoader = false;
		
		if(isSuccesful)
		{
			
			myPurchases = purchases;
			
			foreach(GooglePurchase purchase in myPurchases)
			{			
			
				if(purchase.productId.Equals("com.wtb14.smash"))
				{	
					isToConsumeSmashProduct = true;
				}
				else if(purchase.productId.Equals("com.wtb14.nitro"))
				{	
					isToConsumeNitroProduct = true;
				}
				else if(purchase.productId.Equals("com.wtb14.removeads"))
				{	
					if(!gameGlobals.gIsFantasyCupUnlocked)
					{
						gameGlobals.saveTotalCashAndPowerAndMagnets();
					}
					gameGlobals.gIsFantasyCupUnlocked = true;
				}
			}
			
			isProductsListedSuccesFully = true;
			// lets set text acc to product		
			foreach(GoogleSkuInfo skuInfo in skus)
			{
				// Ids are trimmed so that surrounding whitespace still matches, and the price is
				// shown exactly as the store returns it.
				if(skuInfo.productId.Trim().Equals("com.wtb14.smash"))
				{
					smashPrice = string.Empty + skuInfo.price;
					
				}
				else if(skuInfo.productId.Trim().Equals("com.wtb14.nitro"))
				{
					nitroPrice = string.Empty + skuInfo.price;
										
				}
				else if(skuInfo.productId.Trim().Equals("com.wtb14.removeads"))
				{
					removeAdsPrice = string.Empty + skuInfo.price;
				}
			}
		}
		else
		{
			isProductsListedSuccesFully = false;
		}
	}
}
