/*
 * Runs the DOTween animations for the menus: a looping pulse on the start button, a slide of the
 * score display toward the top when play begins, and a "+N" coin label that rises and then resets.
 * Start records the label's resting position so that removeCoinText can put it back after each
 * rise.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class DoTweenManager : MonoBehaviour {

	public static DoTweenManager Instance;
	
	public Transform btn_start;
	public Transform btn_exit;
	public Transform btn_shop;
	//------ UI中的分数 -----------
	public Transform scoreUI;
	//--------------------------
	public Text buyCoinNumText;
	private Vector3 coinTextPosition;
	
	void Awake(){
		Instance = this;
	}
	// Use this for initialization
	void Start () {
		UI_StartBtnMove ();
		coinTextPosition = buyCoinNumText.transform.position;
	}
	
	private void UI_StartBtnMove(){
		// SetRelative adds 0.1 to the current scale over 1 s, and Yoya with -1 loops plays it back
		// and forth without end.
		btn_start.DOScale (new Vector3(0.1f,0.1f,0f),1f).SetRelative ().SetLoops (-1,LoopType.Yoyo);
	}
	
	public void UI_ExitAndShopBtnMove(){
		if(Screen.height > 1000){
			// The move is relative, so it ends 150 px below the top on screens taller than 1000 px
			// and 75 px below on others. For example, a height of 1920 and y of 500 give a move of
			// 1270, ending at y 1770.
			scoreUI.DOMove (new Vector3(0f,Screen.height - scoreUI.position.y - 150f,0f),0.75f).SetRelative().SetEase (Ease.OutBack);
		}else{
			scoreUI.DOMove (new Vector3(0f,Screen.height - scoreUI.position.y - 75f,0f),0.75f).SetRelative().SetEase (Ease.OutBack);
		}
		UIManager.Instance.StartPlayGroup.gameObject.SetActive (false);
		UIManager.Instance.StartUIGroup.gameObject.SetActive (false);
	}
	//------------------ 移动金币的数量 -----------------------
	public void shopCoinTextMove(int num){
		buyCoinNumText.gameObject.SetActive(true);
		buyCoinNumText.text = "+ " + num;
		buyCoinNumText.gameObject.SetActive(true);
		// The label rises to 20 px below the top in half a second. removeCoinText then hides it
		// and puts it back at its saved position for the next purchase.
		buyCoinNumText.transform.DOMoveY (Screen.height-20,0.5f).OnComplete(removeCoinText);
	}
	private void removeCoinText(){
		buyCoinNumText.gameObject.SetActive(false);
		buyCoinNumText.transform.position = coinTextPosition;
	}



	

	
	// Update is called once per frame
	void Update () {
	
	}
}
