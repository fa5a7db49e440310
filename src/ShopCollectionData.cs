	/// <summary>
	/// A mutable record that pairs a shop reference and a shop item reference with a ShopState. The
	/// state starts as DEFAULT, and both references are null until set.
	/// </summary>
	public class ShopCollection
	{
	  
		private string shopReference;
		private string shopItemReference;
		private ShopState shopState;

		public ShopCollection()
		{
			shopState=ShopState.DEFAULT; 
		}
		public string ShopReference
		{
			get{ 
				return shopReference; 
			}
			set{ 
				shopReference = value; 
			}
		}
		public string ShopItemReference
		{ 
			get{ 
				return shopItemReference; 
			}
			set{ 
				shopItemReference = value; 
			}
		}
		public ShopState ShopState
		{ 
			get{ 
				return shopState; 
			}
			set{ 
				shopState = value; 
			}
		}
	}
