using UnityEngine;
using Soomla;
using System;
using System.Collections.Generic;

using Soomla.Store;

/// <summary>
/// Starts the Soomla store with one good per entry in purchaseIDs and records store events.
/// </summary>
public class SoomlaFoo : MonoBehaviour
{
	public string[] purchaseIDs;

    /// <summary>
    /// Every handler appends to this text, and it is never cleared.
    /// </summary>
    private string s = "<nothing>";
	
    void Start ()
	{
		// purchaseIDs must be assigned, or reading Length throws.
		Debug.Log("Initialize Soomla Foo Purchase Items No-"+ purchaseIDs.Length);
		SoomlaStore.Initialize(new SoomlaTest(purchaseIDs));
		StoreEvents.OnMarketPurchaseStarted += OnMarketPurchaseStarted;
        StoreEvents.OnMarketPurchase += OnMarketPurchase;
        StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
        StoreEvents.OnItemPurchased += OnItemPurchased;
		StoreEvents.OnUnexpectedErrorInStore += OnUnexpectedErrorInStore;
	}

    /// <summary>
    /// Occurs when on market purchase started.
    /// </summary>
    /// <param name="pvi">PurchasableVirtualItem to purchase.</param>
	public void OnMarketPurchaseStarted(PurchasableVirtualItem pvi) {
		Debug.Log("OnMarketPurchaseStarted: " + pvi.ItemId);
		s += "OnMarketPurchaseStarted: " + pvi.ItemId;
	}

    /// <summary>
    /// Occurs when on item purchase started.
    /// </summary>
    /// <param name="pvi">PurchasableVirtualItem to purchase.</param>
    public void OnItemPurchaseStarted(PurchasableVirtualItem pvi)
    {
        Debug.Log("OnItemPurchaseStarted: " + pvi.ItemId);
        s += "OnItemPurchaseStarted: " + pvi.ItemId;
    }

	/// <summary>
	/// Occurs when OnMarketPurchase.
	/// </summary>
	/// <param name="pvi">PurchasableVirtualItem to purchase.</param>
	/// <param name="item">Item.</param>
	/// <param name="parameters">Parameters</param>
	public void OnMarketPurchase(PurchasableVirtualItem pvi, String item, Dictionary<string, string> parameters) {
		Debug.Log("OnMarketPurchase: " + pvi.ItemId);
		// Only the first ID counts as the remove-ads item, so purchaseIDs must not be empty.
		if ( pvi.ItemId == purchaseIDs[0]) {
			Debug.Log("Remove Ads Purchased Successfully !");
			// The saved flag makes a repeated purchase event skip saving and hiding the banner
			// again.
			if ( !PlayerPrefsX.GetBool("cts_unlock_remove_ads")) {			
				PlayerPrefsX.SetBool("cts_unlock_remove_ads",true);				
				ConsoliAds.Instance.HideBanner();
			}
		}
		s += "OnMarketPurchase: " + pvi.ItemId;
	}

	/// <summary>
	/// Occurs when on item purchased.
	/// </summary>
	/// <param name="pvi">PurchasableVirtualItem to purchase.</param>
	/// <param name="item">Item.</param>
	public void OnItemPurchased(PurchasableVirtualItem pvi, String item) {
		Debug.Log("OnItemPurchased: " + pvi.ItemId);
		s += "OnItemPurchased: " + pvi.ItemId;
	}
	
	
	
	/// <summary>
	/// Occurs when on store controller initialized.
	/// </summary>
	public void OnStoreControllerInitialized () {
		Debug.Log("OnStoreControllerInitialized");
		s += "OnStoreControllerInitialized";
	}
	
	/// <summary>
	/// Raises the unexpected error in store event.
	/// </summary>
	/// <param name="err">Error.</param>
	public void OnUnexpectedErrorInStore(String err) {
		Debug.Log("OnUnexpectedErrorInStore"+ err);
		s += "OnUnexpectedErrorInStore" + err;
	}
}
