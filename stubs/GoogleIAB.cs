// Stand-in for the Google Play billing plug-in: nothing is bought here. Every purchase is
// answered unpaid through purchaseFailedEvent; the other events are never raised by it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
}

public static class GoogleIAB
{
	public static void init(string publicKey) { Debug.Log("[GoogleIAB] billing started"); }

	public static void purchaseProduct(string sku)
	{
		Debug.Log("[GoogleIAB] purchase asked: " + sku);
		GoogleIABManager.answerUnpaid(sku);
	}
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void answerUnpaid(string sku)
	{
		if (purchaseFailedEvent != null) purchaseFailedEvent("not paid: " + sku);
	}
}
