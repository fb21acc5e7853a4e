/*
 * Counts seconds across sessions until the saved purchase flag is set. At 600 it stops and calls
 * the activity's buyTime method. The count is saved every 10 seconds.
 */
using UnityEngine;

public class BuyTimeManager : MonoBehaviour {
	public static BuyTimeManager Instance;
	private int time;// 时间间隔

	void Awake(){
		Instance = this;
	}
	// Use this for initialization
	void Start () {
		Debug.Log("========= time down start out ============");
		if(PlayerPrefs.GetInt("IsBuyTimeSucceed",0) == 0){
			Debug.Log("========= time down start in ============");
			// Resumes from the last saved count, which defaults to 1. Saves happen only on
			// multiples of 10, so up to 9 seconds can be lost on quit; for example, reaching 347
			// and quitting resumes at 340.
			time = PlayerPrefs.GetInt("timeDownNum",1);
			InvokeRepeating("startTimeCount",0f,1f);
		}
		
	}
	//-------- 充值成功--------
	public void buyTimeSucceed(){
		PlayerPrefs.SetInt ("IsBuyTimeSucceed",1);
		PlayerPrefs.Save ();
	}
	private void startTimeCount(){
		time ++;
		Debug.Log("========= time down :"+time+" ============");
		if(time >= 600){
			CancelInvoke("startTimeCount");
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");  
			jo.Call("buyTime");
		}
		if(time%10 == 0){
			PlayerPrefs.SetInt("timeDownNum",time);
			PlayerPrefs.Save();
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
