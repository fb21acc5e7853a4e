/*
 * Applies the results of coin and time purchases. Each buyCoinNSucceed method adds a fixed N coins
 * to the saved balance, plays the "+N" label animation and then redraws the shop's coin label.
 * buyTimeSucceed passes the result on to BuyTimeManager. None of these methods takes arguments or
 * checks anything before crediting, so the amount comes only from which method is called. Start
 * gives the GameObject a fixed name.
 */
using UnityEngine;

public class AndroidManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Anything that looks this object up by name depends on this exact string.
		name = "AndroidManager";
	}
	
	public void buyCoin4Succeed(){
		// The order matters: the balance is saved before refreshShopCoinNum reads it back, so the
		// label shows the new total. For example, with 200 coins, buying 50 saves 250, shows "+
		// 50" and sets the label to 250.
		DataManager.Instance.addCoinNum (4);
		DoTweenManager.Instance.shopCoinTextMove (4);
		UIManager.Instance.refreshShopCoinNum ();
	}
	
	public void buyCoin50Succeed(){
		DataManager.Instance.addCoinNum (50);
		DoTweenManager.Instance.shopCoinTextMove (50);
		UIManager.Instance.refreshShopCoinNum ();
	}
	
	public void buyCoin110Succeed(){
		DataManager.Instance.addCoinNum (110);
		DoTweenManager.Instance.shopCoinTextMove (110);
		UIManager.Instance.refreshShopCoinNum ();
	}
	
	public void buyCoin170Succeed(){
		DataManager.Instance.addCoinNum (170);
		DoTweenManager.Instance.shopCoinTextMove (170);
		UIManager.Instance.refreshShopCoinNum ();
	}
	
	public void buyCoin240Succeed(){
		DataManager.Instance.addCoinNum (240);
		DoTweenManager.Instance.shopCoinTextMove (240);
		UIManager.Instance.refreshShopCoinNum ();
	}
	
	public void buyCoin310Succeed(){
		DataManager.Instance.addCoinNum (310);
		DoTweenManager.Instance.shopCoinTextMove (310);
		UIManager.Instance.refreshShopCoinNum ();
	}
	
	public void buyCoin400Succeed(){
		DataManager.Instance.addCoinNum (400);
		DoTweenManager.Instance.shopCoinTextMove (400);
		UIManager.Instance.refreshShopCoinNum ();
	}
	
	public void buyCoin570Succeed(){
		DataManager.Instance.addCoinNum (570);
		DoTweenManager.Instance.shopCoinTextMove (570);
		UIManager.Instance.refreshShopCoinNum ();
	}
	
	public void buyCoin770Succeed(){
		DataManager.Instance.addCoinNum (770);
		DoTweenManager.Instance.shopCoinTextMove (770);
		UIManager.Instance.refreshShopCoinNum ();
	}
	
	public void buyCoin1000Succeed(){
		DataManager.Instance.addCoinNum (1000);
		DoTweenManager.Instance.shopCoinTextMove (1000);
		UIManager.Instance.refreshShopCoinNum ();
	}
	
	public void buyCoin1360Succeed(){
		DataManager.Instance.addCoinNum (1360);
		DoTweenManager.Instance.shopCoinTextMove (1360);
		UIManager.Instance.refreshShopCoinNum ();
	}
	
	public void buyCoin2500Succeed(){
		DataManager.Instance.addCoinNum (2500);
		DoTweenManager.Instance.shopCoinTextMove (2500);
		UIManager.Instance.refreshShopCoinNum ();
	}
	
	public void buyCoin5000Succeed(){
		DataManager.Instance.addCoinNum (5000);
		DoTweenManager.Instance.shopCoinTextMove (5000);
		UIManager.Instance.refreshShopCoinNum ();
	}

	
	/// <summary>
	/// This only sets the saved purchase flag. A countdown already running in this scene keeps
	/// going, and the flag is read when BuyTimeManager.Start next runs.
	/// </summary>
	public void buyTimeSucceed(){
		BuyTimeManager.Instance.buyTimeSucceed ();
	}
	
	void Update(){

	}
}
