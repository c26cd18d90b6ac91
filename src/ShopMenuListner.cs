/*
 * Shows the coin shop. It fills in the coin total and five package price and amount labels from
 * user data and metadata. PurchaseCoins turns a button's package number into a purchase key and
 * starts an in-app purchase.
 */
using UnityEngine;
using Facebook.MiniJSON;
using AnalyticsSample.Json.MiniJSON;

public class ShopMenuListner : MonoBehaviour 
{
	public	UILabel		totalCoins; 
	public 	UILabel[]	packagePrices = new UILabel[5];
	public	UILabel[]	packageAmount = new UILabel[5];
	
	
	// Use this for initialization
	void Start () 
	{
		AndroidGoogleAnalytics.instance.SendView("SHOP");	
		InitData();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	
	public void InitData()
	{
		totalCoins.text = UserData.totalCoins.ToString();
		// Both label arrays and both metadata arrays need at least five entries, or indexing
		// throws.
		for(int i=0;i<5;i++)
		{
			packagePrices[i].text = MetaData.inappPackagesPrices[i].ToString();
			packageAmount[i].text = "+"+ MetaData.Instance.inappPackegesAmount[i];

		}
	}

	public void HideShop()
	{
		SoundManager.Instance.PlayButtonPressSound();
        AndroidGoogleAnalytics.instance.SendEvent("Shop","Hide","Selected");
	}
	
	public void PurchaseCoins(string packageNo)
	{
		SoundManager.Instance.PlayButtonPressSound();
		
		// packageNo must be an integer string such as "2", which selects PACKAGE_KEYS[2]. Text
		// that is not a number throws before any purchase starts.
		InappManager.purchase(MetaData.PACKAGE_KEYS[int.Parse(packageNo)]);
		AndroidGoogleAnalytics.instance.SendEvent("Shop","Buy","pkg"+packageNo);
	}
	
}
