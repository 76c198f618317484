/*
 * Supplies the store asset catalogue passed to SoomlaStore. The constructor turns each purchase id
 * into a lifetime good bought through the market, and GetGoods returns that array. Version,
 * currencies, currency packs and categories are all empty. The goods array is static, so building
 * another instance replaces the catalogue that every instance returns.
 */
using Soomla;
using Soomla.Store;

namespace Soomla
{
    public class SoomlaTest : IStoreAssets
    {
    // see IStoreAssets

    public int GetVersion()
    {
        return 0;
    }

	
    // see IStoreAssets

    public VirtualCurrency[] GetCurrencies()
    {
        return new VirtualCurrency[]{};
		
    }





    // see IStoreAssets

    public VirtualCurrencyPack[] GetCurrencyPacks()
    {
        return new VirtualCurrencyPack[]{};
		
    }





    // see IStoreAssets

    public VirtualCategory[] GetCategories()
    {
        return new VirtualCategory[]{};

    }

    public static VirtualGood[] goods;
        public SoomlaTest(string[] purchases)
        {		
			// The array has one slot per id, so an empty id list gives an empty catalogue.
			goods = new VirtualGood[purchases.Length];
			
			for(int i=0;i < purchases.Length; i++) {
				// Each id serves as both the item id and the market product id, with a fixed name,
				// description and a price of 0.99.
				goods[i] = new LifetimeVG(
            "No Ads", 								                        // name
			            "Test purchase of MANAGED item.",		        // description
			            purchases[i],							                // item id
			               new PurchaseWithMarket(					            // the way this virtual good is purchased
			                   new MarketItem(		
			                            purchases[i],					// product id
			                            MarketItem.Consumable.CONSUMABLE,	 
			                            0.99)
						                )
			        );
					
					UnityEngine.Debug.Log("purchaseID:" + purchases[i]);
					
			}
			UnityEngine.Debug.Log("Constructor Ends ..!");
			UnityEngine.Debug.Log("Soomla Test Num of Purchase items in Goods Array- " + goods.Length);
            
			
        }
		
		
		
    // see IStoreAssets
    public VirtualGood[] GetGoods()
    {
		
				
				UnityEngine.Debug.Log("Get Goods call !");
				return goods;
    }
    }
}
