// The ShopState of another version of ShopCollectionData.cs, kept out of the build: the callers
// use the ShopState in ShopState.cs (DEFAULT, COIN, PECHANIUM, ENERGY, CARD).
	public enum ShopState
	{ 
		DEFAULT,
		COMPLETED
	}
