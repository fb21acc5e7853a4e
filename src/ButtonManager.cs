/*
 * Routes every button and tap to a game action: scoring taps, showing the game-over, shop and home
 * screens, reviving, retrying, and calling the Android activity to exit or buy coin packs. Most
 * handlers put their work off by 0.1 s through Invoke, naming a private method as a string, so
 * renaming those methods stops the buttons without any compile error. Static flags outlive scene
 * reloads: showRetry and showRevive set isRetrying and isRevive before GameScene reloads. Start
 * here and UIManager.Start then read these flags to skip the start screen or keep the score.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour {
	public static ButtonManager Instance;
	/// <summary>
	/// Static so it survives Application.LoadLevel. showRetry sets it, and Start clears it once it
	/// has skipped the start screen.
	/// </summary>
	public static bool isRetrying;// 是否重新再来了
	private static bool isStartTouched = false;// 是否开始按钮已经被按过了
	private static bool isTextRemoved = false;
	/// <summary>
	/// showRevive sets this just before reloading. UIManager.Start reads it to keep the saved score
	/// and then clears it.
	/// </summary>
	public static bool isRevive = false;// 是否是复活了
	void Awake(){
		Instance = this;
	}
	//---------------- 点击透明的层==================
	public void onLayerTouched(){
		Debug.Log("========= onLayerTouched =========");
		if(isStartTouched == true){
			UIManager.Instance.addScore();
			if(isTextRemoved == false){
				isTextRemoved = true;
				UIManager.Instance.removeDiscription();
				DoTweenManager.Instance.btn_exit.gameObject.SetActive(false);
				DoTweenManager.Instance.btn_shop.gameObject.SetActive(false);
			}
		}
	}
	//------------- gameover ------------
	public void showGameOver(){
		// The panel appears 0.1 s later, through the method named showGameOverReal.
		Invoke ("showGameOverReal",0.1f);
	}
	private void showGameOverReal(){
		UIManager.Instance.GameOverUIGroup.gameObject.SetActive (true);
	}
	//----------- 按下开始按钮 --------------
	public void onStartBtnTouched(){
		// This is set at once, not after the delay, so taps made in the next 0.1 s already score.
		isStartTouched = true;
		Debug.Log("========= onStartBtnTouched =========");
		Invoke ("onStartBtnTouchedReal",0.1f);
		
	}
	/// <summary>
	/// Slides the score display and hides the start groups, schedules the first flowers, then shows
	/// the hero group.
	/// </summary>
	private void onStartBtnTouchedReal(){
		DoTweenManager.Instance.UI_ExitAndShopBtnMove ();
		FlowerManager.Instance.createFlowerFirstTime ();
		Hero.Instance.HeroGroup.gameObject.SetActive (true);
	}
	//------- 按下退出 ------------------
	public void onExitBtnTouched(){
		Debug.Log("========= onExitBtnTouched =========");
		// Gets the current activity from Unity's UnityPlayer class and calls its exitGame method
		// through JNI. AndroidJavaClass only works in an Android build.
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
		jo.Call("exitGame");//调用Java的exitGame方法  
	}
	//------------- 商店 -------------
	public void onShopBtnTouched(){
		Debug.Log("========= onShopBtnTouched =========");
		Invoke ("ShowShopUI",0.1f);
	}
	private void ShowShopUI(){
		UIManager.Instance.ShopUIGroup.gameObject.SetActive (true);
	}
	public void onShopBgTouched(){
		Debug.Log("========= onShopBgTouched =========");
		Invoke ("closeShopUI",0.1f);
	}
	private void closeShopUI(){
		UIManager.Instance.ShopUIGroup.gameObject.SetActive (false);
	}
	//======================== 回到主页 ================
	public void onHomeBtnTouched(){
		Debug.Log("========= onHomeBtnTouched =========");
		Invoke ("showHome",0.1f);
	}
	private void showHome(){
		Application.LoadLevel ("GameScene");
	}
	//-------------- 复活 --------------------------
	public void onReviveBtnTouched(){
		Debug.Log("========= onReviveBtnTouched =========");
		Invoke ("showRevive",0.1f);
	}
	/// <summary>
	/// A revive costs 100 coins, and with fewer than 100 the shop opens instead. For example, 150
	/// coins leaves 50, sets isRevive and reloads the scene like a retry, but the score is kept.
	/// </summary>
	private void showRevive(){
		int coinNum = DataManager.Instance.getCoinNum();
		if(coinNum < 100){
			UIManager.Instance.ShopUIGroup.gameObject.SetActive(true);
		}else{
			DataManager.Instance.addCoinNum (-100);
			isRevive = true;
			showRetry();
		}
	}
	//-------------- 重试 ---------------------
	public void onRetryBtnTouched(){
		Debug.Log("========= onRetryBtnTouched =========");
		Invoke ("showRetry",0.1f);
	}
	/// <summary>
	/// Reloading GameScene rebuilds every object in it, and only static fields and PlayerPrefs
	/// carry over. That is why isRetrying is static.
	/// </summary>
	private void showRetry(){
		isRetrying = true;
		Application.LoadLevel ("GameScene");
	}
	//----------------------于商店的逻辑--------------------
	public void onItem1Touched(){
		Debug.Log ("========= onItem1Touched ============");
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
		jo.Call("buyItem4");
	}
	
	public void onItem2Touched(){
		Debug.Log ("========= onItem2Touched ============");
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
		jo.Call("buyItem50");
	}
	
	public void onItem3Touched(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
		jo.Call("buyItem110");
	}
	
	public void onItem4Touched(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
		jo.Call("buyItem170");
	}
	
	public void onItem5Touched(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
		jo.Call("buyItem240");
	}
	
	public void onItem6Touched(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
		jo.Call("buyItem310");
	}
	
	public void onItem7Touched(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
		jo.Call("buyItem400");
	}
	
	public void onItem8Touched(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
		jo.Call("buyItem570");
	}
	
	public void onItem9Touched(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
		jo.Call("buyItem770");
	}
	
	public void onItem10Touched(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
		jo.Call("buyItem1000");
	}

	public void onItem11Touched(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
		jo.Call("buyItem1360");
	}

	public void onItem12Touched(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
		jo.Call("buyItem2500");
	}

	public void onItem13Touched(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
		jo.Call("buyItem5000");
	}

	// Use this for initialization
	void Start () {
		// The per-load flags are reset here because static fields keep their values across scene
		// reloads.
		isTextRemoved = false;
		isStartTouched = false;
		// On a retry the start screen is hidden and the start handler runs at once, so play begins
		// without another press. The flag is then cleared so that a later plain reload shows the
		// start screen again.
		if(isRetrying == true){
			isStartTouched = true;
			UIManager.Instance.StartPlayGroup.gameObject.SetActive(false);
			onStartBtnTouched();
			isRetrying = false;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
