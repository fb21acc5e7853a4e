/*
 * Moves each spawned flower up the screen and settles what happens to it. A tap, or passing the
 * top edge, counts a point and spawns the next flower, and touching the hero ends the round. The
 * touch test compares the distance between the flower and hero centres with the widths set on
 * Hero. isOver is static, so all flowers share it, and each new flower's Start sets it to false
 * again.
 */
using UnityEngine;
using DG.Tweening;

public class Flower : MonoBehaviour {
	private static bool isOver;
	private Transform m_transForm;
	private float passY;// 当物体超过这个时才会结束
	private float removeY;// 当超过这个值时直接消失
	void Start(){
		isOver = false;
		// 移动开始
		m_transForm = transform;
		passY = Screen.height;
		removeY = Screen.height + 200;
		float time = Random.Range(8f,13f);
		time = 10f;
		// The move is relative, so the flower ends Screen.height + 600 above the point where it
		// spawned, over 10 seconds.
		m_transForm.DOMove (new Vector3(0f,Screen.height + 600,0f),time).SetRelative ();
	}
	// ------------- 被点击了 -----------------------
	public void onSelfTouched(){
		FlowerManager.Instance.createNextFlower ();
		Debug.Log("========= onFlowerTouched =========");
		ButtonManager.Instance.onLayerTouched ();
		Destroy (gameObject);
	}
	//----------------- 判断是否和主角重合 --------------
	void Update(){
		Vector3 flowerPosition = m_transForm.position;
		// A destroyed object stays alive until the end of the frame, so the rest of Update still
		// runs after this Destroy.
		if(flowerPosition.y >= passY && isOver == false){
			Debug.Log("================== Booooooooooom ==================");
			FlowerManager.Instance.createNextFlower();
			ButtonManager.Instance.onLayerTouched();
			Destroy(gameObject);
		}
		
		if(m_transForm.position.y >= removeY){
			Destroy(gameObject);
		}
		Vector2 heroPosition = Hero.Instance.getHeroPosition();
		Vector2 flowerPostion = m_transForm.position;
		var xx = (flowerPostion.x-heroPosition.x)*(flowerPostion.x-heroPosition.x);
		var yy = (flowerPostion.y-heroPosition.y)*(flowerPostion.y-heroPosition.y);
		var distence = Mathf.Sqrt(xx+yy);
		// A hit happens when the distance between centres is at most half of each width added
		// together. For example, widths of 100 and 60 give 80.
		var compareDistence = Hero.Instance.HeroWidth/2 + Hero.Instance.FlowerWidth/2;
		if(distence <= compareDistence){
			isOver = true;
			UIManager.Instance.startTimeDown();
			Hero.Instance.FlowerGroup.gameObject.SetActive(false);
		}
	}
}
