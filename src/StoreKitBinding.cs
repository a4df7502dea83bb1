using UnityEngine;
using System.Runtime.InteropServices;

public class StoreKitBinding
{
	#if UNITY_IPHONE
	[DllImport("__Internal")]
	private static extern bool _canMakePayments();

	[DllImport("__Internal")]
	private static extern void _requestProductData(string formattedProductIDsString);

	[DllImport("__Internal")]
	private static extern void _requestProductsList();

	[DllImport ("__Internal")]
	private static extern void _purchaseProduct(string productId);

	[DllImport ("__Internal")]
	private static extern void _restoreCompletedTransactions();
	#endif
	
	
	
	public static bool canMakePayments()
	{
		#if UNITY_IPHONE
		if(Application.platform == RuntimePlatform.IPhonePlayer)
			return _canMakePayments();
		#endif
		
		return false;
	}
	
	
	public static void requestProductData( string formattedProductIDsString )
	{
		#if UNITY_IPHONE
		_requestProductData( formattedProductIDsString );
		#endif
	}
	
	
	// gets a list of products (product ids)
	public static void requestProductsList()
	{
		#if UNITY_IPHONE
		_requestProductsList();
		#endif
	}
	
	
	public static void purchaseProduct( string productId )
	{
		#if UNITY_IPHONE
		_purchaseProduct( productId );
		#endif
	}
	
	
	// Restores all purchased products so that they can be re-downloaded.
	public static void restoreCompletedTransactions()
	{
		#if UNITY_IPHONE
		_restoreCompletedTransactions();
		#endif
	}
}
