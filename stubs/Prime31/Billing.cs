// Stand-in for the plugin's Google billing. It answers as for a player who has paid nothing: the
// inventory lists the asked products with prices and no purchases; purchases and consumes fail.
// Only a test's own call can set testResponse to 0 (paid) or 7 (already owned). Answers come on a
// later frame, as the store's would.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
		public override string ToString() { return "<GooglePurchase> productId: " + productId; }
	}

	public class GoogleSkuInfo
	{
		public string productId;
		public string price;
	}

	public static class GoogleIAB
	{
		/// <summary>The billing response to purchases and consumes: 6 (error, unpaid) unless a test sets it.</summary>
		public static int testResponse = 6;

		public static void init(string publicKey) { GoogleIABManager.Ensure(); }
		public static void queryInventory(string[] skus) { GoogleIABManager.Answer(skus, -1); }
		public static void purchaseProduct(string sku) { GoogleIABManager.Answer(new[] { sku }, testResponse); }
		public static void consumeProduct(string sku) { GoogleIABManager.Answer(new[] { sku }, testResponse, true); }
	}

	/// <summary>Kept across scenes; hands the store's answers to the listeners on the next frame.</summary>
	public class GoogleIABManager : MonoBehaviour
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		static GoogleIABManager instance;
		static readonly List<Action> answers = new List<Action>();

		internal static void Ensure()
		{
			if (instance) return;
			GameObject go = new GameObject("GoogleIABManager");
			instance = go.AddComponent<GoogleIABManager>();
			DontDestroyOnLoad(go);
			answers.Clear();
			if (billingSupportedEvent != null) billingSupportedEvent();
		}

		/// <summary>Queues the store's answer: an inventory (response -1), a purchase or a consume.</summary>
		internal static void Answer(string[] skus, int response, bool consume = false)
		{
			Ensure();
			string sku = skus[0];
			answers.Add(() => {
				if (response == -1) {
					List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
					foreach (string s in skus) infos.Add(new GoogleSkuInfo { productId = s, price = "$0.99" });
					if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(new List<GooglePurchase>(), infos);
				} else if (response == 0) {
					Action<GooglePurchase> e = consume ? consumePurchaseSucceededEvent : purchaseSucceededEvent;
					if (e != null) e(new GooglePurchase { productId = sku });
				} else if (consume) {
					if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent("consume failed (response: " + response + ":" + sku + ")");
				} else if (purchaseFailedEvent != null) {
					purchaseFailedEvent("purchase failed (response: " + response + ":" + sku + ")", response);
				}
			});
		}

		void Update()
		{
			Action[] due = answers.ToArray();
			answers.Clear();
			foreach (Action a in due) a();
		}
	}
}
