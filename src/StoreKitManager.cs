/*
 * Logs StoreKit load, purchase and restore outcomes and shows result dialogs; the shared
 * GameManager.Instance.restoreButtonClicked flag suppresses the purchase message until
 * productsRestoredEvent clears it.
 */
using UnityEngine;
using System;

public class StoreKitManager : MonoBehaviour
{
	
	public void productsLoadedSuccessEvent()
	{
		Debug.Log( "productsLoadedSuccessEvent");
	}
	
	
	public void productsLoadingFailureEvent( string errorDescription )
	{
		Debug.Log( "productsLoadingFailureEvent");
		Debug.Log( errorDescription);
	}
	
	
	public void productsPurchaseSuccessEvent( string productID )
	{
		Debug.Log( "productsPurchaseSuccessEvent");
		Debug.Log ("Product Id --> " + productID);
		// The ad-removal check runs whatever the flag, so this product still removes ads during a
		// restore.
		if(productID.Equals("sms_unlock_remove_ads")) 
		{
			GameManager.Instance.remove_ads();
		}
		// While the flag is set, this per-item dialog is skipped in favour of the single restore
		// message.
		if(!GameManager.Instance.restoreButtonClicked)
		{
			TestingSDK.showMessageDialog("You have successfully purchased the item!");
		}
	}
	
	
	public void productsPurchaseFailureEvent( string errorDescription )
	{
		Debug.Log( "productsPurchaseFailureEvent");
		Debug.Log( errorDescription);
	}
	
	public void productsRestoredEvent( string formatedListOfProductIDs )
	{
		Debug.Log("productsRestoredEvent called ");
		TestingSDK.showMessageDialog ("You have successfully restored all purchased items !");
		GameManager.Instance.restoreButtonClicked = false;
	}
	
	
	public void productsRestoreFailed( string errorDescription )
	{
		Debug.Log( "productsRestoreFailedEvent");
		Debug.Log( errorDescription);
	}
	
}
