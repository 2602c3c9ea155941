/*
 * Connects to Unity IAP as its IStoreListener. Initialize starts setup with the standard
 * purchasing module, OnInitialized keeps the controller and extension provider, and
 * PurchasingButton starts buying one fixed product ID. Both failure callbacks do nothing.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class PurchaseManager : MonoBehaviour ,
									IStoreListener 
{
	private IStoreController Controller { get; set; }
 
	private IExtensionProvider Extensions { get; set; }
	
	private void Awake()
	{
	}

	// Start is called before the first frame update
	void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Initialize() {
    	var builder = ConfigurationBuilder.Instance(
    		StandardPurchasingModule.Instance()
    	);
 
    	UnityPurchasing.Initialize(this, builder);
    }

	 //// 初期化成功
	public void OnInitialized( IStoreController controller, IExtensionProvider extensions ) {
		Controller = controller;
		Extensions = extensions;
	}

  //// 初期化失敗
	public void OnInitializeFailed(InitializationFailureReason error) {
	}
 
	public void PurchasingButton()
	{
		// Controller is set only in OnInitialized, so this needs a successful Initialize first.
		var product = Controller.products.WithID("com.hoge.fuga001");
		Controller.InitiatePurchase(product);
	}
  //// 購入失敗
	public void OnPurchaseFailed(Product i, PurchaseFailureReason p) {
	}

  //// 購入成功
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
		string receipt = e.purchasedProduct.receipt;
		// Returning Complete tells Unity IAP that the purchase is finished.
		return PurchaseProcessingResult.Complete;
	}
}
