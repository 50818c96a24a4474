/*
 * Builds a store catalog from a list of product ids and hands it to the store library through the
 * IStoreAssets getters. The constructor fills a static goods array with one market-purchased item
 * per id, each priced 0.99. GetGoods returns that array, and the other getters report no
 * currencies, packs or categories.
 */
using UnityEngine;
using Soomla.Store;
namespace Soomla {
    /// <summary>
    /// This class defines our game's economy, which includes virtual goods, virtual currencies,
    ///   currency packs, and virtual categories.
    /// </summary> 
    public class SoomlaTest : IStoreAssets {
        /// <summary>
        /// Static, so every instance shares it; each construction replaces it, and GetGoods returns
        /// whichever array was built last.
        /// </summary>
        public static VirtualGood[] goods; 

        public SoomlaTest(string[] purchases)
		{
            goods=new VirtualGood[purchases.Length]; // initializing array with one slot per purchase id
            //let's declare a managed, non-consumable store item.
			for (int i = 0; i < purchases.Length; i++) {
                // Ids containing remove_ads become lifetime goods and all other ids single-use
                // goods, so {"x_remove_ads","coins"} yields a LifetimeVG then a SingleUseVG.
                if(purchases[i].Contains("remove_ads"))
                {
                    goods[i] = new LifetimeVG (
                        "No Ads",                                               // name                               
                        "Test purchase of MANAGED item.",                       // description               
                        purchases[i],            // item id
                        new PurchaseWithMarket(
                            new MarketItem(
                                purchases[i],            // product id     
                                MarketItem.Consumable.NONCONSUMABLE, 
                                0.99
                            )
                        )
                    );  
                }
                else
                {
                   goods[i] = new SingleUseVG (
                        "No Ads",                                               // name                               
                        "Test purchase of MANAGED item.",                       // description               
                        purchases[i],            // item id
                        new PurchaseWithMarket(
                            new MarketItem(
                                purchases[i],            // product id             
                                MarketItem.Consumable.NONCONSUMABLE, 
                                0.99
                            )
                        )
                    ); 
                }

                
                Debug.Log("purchaseID:"+purchases[i]);
			}
			Debug.Log("Constructor Ends ..!");
			Debug.Log("Soomla Test Num of Purchase items in Goods Array- "+goods.Length);
        }

		/** IStoreAssets **/
		public int GetVersion() {
			return 0;
		}
		
		public VirtualCurrency[] GetCurrencies() {
			// Empty arrays rather than null, so callers can loop over the result without a null
			// check.
			return new VirtualCurrency[] {};
		}
		
		public VirtualCurrencyPack[] GetCurrencyPacks() {
			return new VirtualCurrencyPack[] {};
		}
		
		public VirtualCategory[] GetCategories() {
			return new VirtualCategory[] {};
		}
		
		/// <summary>
		/// Returns the shared static array itself, not a copy.
		/// </summary>
		public VirtualGood[] GetGoods() {
            Debug.Log("Get Goods call !");
			return goods;
		}
    }
}
