/*
 * Keeps the score and coin labels and runs the game-over screen. Start either clears the saved
 * score or, after a revive, loads it back into userScore. addScore counts points. startTimeDown
 * runs when a flower touches the hero: it saves the round, compares it with the best score and
 * opens the game-over panel with its buttons locked for a second.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIManager : MonoBehaviour {
	public static UIManager Instance;
	public Transform StartUIGroup;
	public Transform StartPlayGroup;
	public Transform ShopUIGroup;
	public Transform GameUIGroup;
	public Transform GameOverUIGroup;
	// 金币
	public Text userCoinNum;
	// 分数
	public Text userScoreNum;
	/// <summary>
	/// The counter for the current round. It is saved and reset to 0 at game over, so a revive gets
	/// its score back from PlayerPrefs.
	/// </summary>
	public int userScore;

	public Text text_timeDown;// 开始倒计时的文字
	public Text text_discription;// 描述文字
	public Text text_defen;
	public Text text_thisScore;
	public Text text_bestScore;
	public Button btn_revive;
	public Button btn_retry;
	public Button btn_home;
	private int time;
	
	void Awake(){
		Instance = this;
	}
	void Start () {
		if(!ButtonManager.isRevive){
			DataManager.Instance.resetUserScore();
		}else{
			userScore = DataManager.Instance.getUserScore();
			ButtonManager.isRevive = false;
		}

		//=================
		userScoreNum.text = string.Empty + DataManager.Instance.getUserScore();
		//-----------------

		text_timeDown.text = "3000 ms";
		//------------------- 第一次进入游戏初始化200块钱 -----------
		if(PlayerPrefs.GetInt("IsFirstGame_test701",1) == 1){
			PlayerPrefs.SetInt("IsFirstGame_test701",0);
			PlayerPrefs.SetInt("CoinNum",200);
		}
		//------------------------
		refreshShopCoinNum();
	}
	//------------ 更新商店金币数量 ---------
	public void refreshShopCoinNum(){
		userCoinNum.text = string.Empty + DataManager.Instance.getCoinNum();
	}
	//移除文字
	public void removeDiscription(){
		text_discription.gameObject.SetActive(false);
	}
	public void addScore(){
		userScore++;
		userScoreNum.text = string.Empty + userScore;
	}
	//----------- 开始倒计时 ------------
	public void startTimeDown(){
		startTimeDownReal();
	}
	//-------------- 执行倒计时的逻辑 ------
	private void startTimeDownReal(){
		Debug.Log("*********** startTimeDownReal ***********");
		//-------------- 保存记录 ------------
		DataManager.Instance.setUserScore (userScore);
		text_thisScore.text = string.Empty + DataManager.Instance.getUserScore();
		int temp = DataManager.Instance.getUserBestScore ();
		// A tie counts as a new best. For example, a best of 12 and a score of 12 save 12 again
		// and turn both labels red.
		if(userScore >= temp){
			temp = userScore;
			DataManager.Instance.setUserBestScore(temp);
			text_defen.color = Color.red;
			text_thisScore.color = Color.red;
		}else{
			text_defen.color = Color.black;
			text_thisScore.color = Color.black;
		}
		userScore = 0;// 归0
		text_bestScore.text = string.Empty + temp;
		//-------------------------------
		initGameOverUI ();
	}
	//------------- 初始化关于结束动画的ui ---------
	private void initGameOverUI(){
		GameOverUIGroup.gameObject.SetActive(true);
		// The buttons stay disabled for 1 s, until the method named enableGameOverBtn turns them
		// back on.
		btn_home.gameObject.GetComponent<Button>().enabled = false;
		btn_revive.gameObject.GetComponent<Button>().enabled = false;
		btn_retry.gameObject.GetComponent<Button>().enabled = false;
		Invoke ("enableGameOverBtn",1f);
	}
	private void enableGameOverBtn(){
		btn_home.gameObject.GetComponent<Button>().enabled = true;
		btn_revive.gameObject.GetComponent<Button>().enabled = true;
		btn_retry.gameObject.GetComponent<Button>().enabled = true;
	}
	// Update is called once per frame
	void Update () {

	}
}
