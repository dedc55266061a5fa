using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells lives through the store: 33 and 99 lives are consumable, unlimited lives is not. Kept
/// across scenes; the first one made stays the Instance.
/// </summary>
public class OnlineShop : MonoBehaviour, IStoreListener
{
	public static OnlineShop Instance;

	public const string productIDLives33 = "lives33";
	public const string productIDLives99 = "lives99";
	public const string productIDUnlimitedLives = "unlimitedlives";

	private IStoreController storeController;
	private IExtensionProvider storeExtensionProvider;

	void Awake ()
	{
		if(OnlineShop.Instance == null)
		{
			OnlineShop.Instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	void Start ()
	{
		if(storeController == null)
		{
			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			builder.AddProduct(productIDLives33, ProductType.Consumable);
			builder.AddProduct(productIDLives99, ProductType.Consumable);
			builder.AddProduct(productIDUnlimitedLives, ProductType.NonConsumable);
			UnityPurchasing.Initialize(this, builder);
		}
	}

	public void Buy33Lives ()
	{
		BuyProductID(productIDLives33);
	}

	public void Buy99Lives ()
	{
		BuyProductID(productIDLives99);
	}

	public void BuyUnlimitedLives ()
	{
		BuyProductID(productIDUnlimitedLives);
	}

	/// <summary>
	/// The store hands each restored purchase to ProcessPurchase.
	/// </summary>
	public void RestorePurchases ()
	{
		if(storeExtensionProvider == null)
		{
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}
		storeExtensionProvider.GetExtension<IAppleExtensions>().RestoreTransactions((bool result) => {
			Debug.Log("RestorePurchases continuing: " + result);
		});
	}

	void BuyProductID (string productId)
	{
		if(storeController == null)
		{
			Debug.Log("BuyProductID FAIL. Not initialized.");
			return;
		}
		Product product = storeController.products.WithID(productId);
		if(product != null && product.availableToPurchase)
		{
			storeController.InitiatePurchase(product);
		}
		else
		{
			Debug.Log("BuyProductID FAIL. Not purchasing product, either is not found or is not available for purchase");
		}
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		storeController = controller;
		storeExtensionProvider = extensions;
	}

	public void OnInitializeFailed (InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}

	/// <summary>
	/// A paid answer gives the lives, or unlimited lives, and saves the player.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args)
	{
		ThePlayer thePlayer = GameManager.Instance().thePlayer;
		switch(args.purchasedProduct.definition.id)
		{
			case productIDLives33:
				thePlayer.lives += 33;
				break;
			case productIDLives99:
				thePlayer.lives += 99;
				break;
			case productIDUnlimitedLives:
				thePlayer.hasUnlimitedLives = true;
				break;
			default:
				Debug.Log("ProcessPurchase: FAIL. Unrecognized product: " + args.purchasedProduct.definition.id);
				return PurchaseProcessingResult.Complete;
		}
		GameManager.Instance().savePlayerDataByLastPlayerID();
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log("OnPurchaseFailed: FAIL. Product: " + product.definition.id + ", PurchaseFailureReason: " + failureReason);
	}
}
