/*
 * Starts the store with a catalog built from the purchaseIDs set on this component, then
 * subscribes handlers to store events. Each handler logs the item id and appends it to an
 * in-memory event string. A market purchase of the first listed id removes ads by hiding the
 * banner and saving the unlock flag.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;

public class SoomlaFoo : MonoBehaviour {
	
	/// <summary>
	/// Must be set before Start, which reads its Length; OnMarketPurchase also reads element 0.
	/// </summary>
	public string[] purchaseIDs;
    string eventLog="<nothing>";
    // Use this for initialization
	void Start () {
		//initialize SOOMLA
        Debug.Log("Initialize Soomla Foo Purchase Items No-"+purchaseIDs.Length);
		//set up the store assets with the purchase IDs
		SoomlaStore.Initialize(
			new SoomlaTest(purchaseIDs));
        //register events
        StoreEvents.OnMarketPurchaseStarted += OnMarketPurchaseStarted;
        StoreEvents.OnMarketPurchase += OnMarketPurchase;
        StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
        StoreEvents.OnItemPurchased += OnItemPurchased;
        
        StoreEvents.OnUnexpectedErrorInStore += OnUnexpectedErrorInStore;

	}

    public void OnMarketPurchaseStarted(PurchasableVirtualItem pvi){
        Debug.Log("OnMarketPurchaseStarted: "+pvi.ItemId);
        eventLog=eventLog+"OnMarketPurchaseStarted: "+pvi.ItemId;
    }
    public void OnItemPurchaseStarted(PurchasableVirtualItem pvi){
        Debug.Log("OnItemPurchaseStarted: "+pvi.ItemId);
        eventLog=eventLog+"OnItemPurchaseStarted: "+pvi.ItemId;
    }
    public void OnMarketPurchase(PurchasableVirtualItem pvi, string item, Dictionary<string, string> parameters){
        Debug.Log("OnMarketPurchase: "+pvi.ItemId);
        // Only the first id unlocks ad removal; purchases of other ids are only logged.
        if (pvi.ItemId == purchaseIDs[0]) {
            remove_ads();
            Debug.Log("Test Purchased Successfully !");
        } 
        eventLog=eventLog+"OnMarketPurchase: "+pvi.ItemId;

    }
    public void OnItemPurchased(PurchasableVirtualItem pvi, string item){
        Debug.Log("OnItemPurchased: "+pvi.ItemId);
        eventLog=eventLog+"OnItemPurchased: "+pvi.ItemId;

    }
    /// <summary>
    /// Start does not subscribe this handler to any store event.
    /// </summary>
    public void OnStoreControllerInitialized(){
        Debug.Log("OnStoreControllerInitialized");
        eventLog+="OnStoreControllerInitialized";
        
    }
	public void OnUnexpectedErrorInStore(string err) {
        Debug.Log("OnUnexpectedErrorInStore"+err);
        eventLog=eventLog+"OnUnexpectedErrorInStore"+err;
	}

    public void remove_ads() {
        // The flag check makes repeat calls do nothing, so the banner is hidden and the flag
        // written only once.
        if (PlayerPrefsX.GetBool("cartransporter_unlock_remove_ads") == false) {
			ConsoliAds.Instance.HideBanner();
			PlayerPrefsX.SetBool("cartransporter_unlock_remove_ads", true);
		}
	}

}
