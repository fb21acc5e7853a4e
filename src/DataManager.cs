/*
 * Keeps the coin balance, the current score and the best score in PlayerPrefs, so all of them
 * survive scene reloads and restarts of the app.
 */
using UnityEngine;

public class DataManager : MonoBehaviour {
	public static DataManager Instance;
	
	void Awake(){
		Instance = this;
	}
	public int getCoinNum(){
		// No default is passed, so a missing key reads as 0.
		return PlayerPrefs.GetInt("CoinNum");
	}
	// 添加金币
	public void addCoinNum(int num){
		int tempNum = getCoinNum ();
		PlayerPrefs.SetInt("CoinNum",tempNum+num);
		PlayerPrefs.Save ();
	}
	public int getUserScore(){
		return PlayerPrefs.GetInt("UserScore",0);
	}
	public void addUserScore(int num){
		int tempNum = getUserScore ();
		// Unlike the other writers, this does not call PlayerPrefs.Save.
		PlayerPrefs.SetInt("UserScore",tempNum+num);
	}
	public void setUserScore(int num){
		PlayerPrefs.SetInt("UserScore",num);
		PlayerPrefs.Save();
	}
	public void resetUserScore(){
		setUserScore (0);
	}
	//-------- 历史最佳成绩 ------------
	public int getUserBestScore(){
		return PlayerPrefs.GetInt("UserBestScore",0);
	}
	public void setUserBestScore(int num){
		PlayerPrefs.SetInt("UserBestScore",num);
		PlayerPrefs.Save();
	}
	void Start () {
	
	}
	
	void Update () {
	
	}
}
