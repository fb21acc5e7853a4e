/*
 * Moves the hero between four lanes and keeps it bobbing 10 units up and down. Start copies the
 * lanes' x positions from FlowerManager's spawn points into HeroPositionYEnum, which holds x
 * values. HeroIndex is the current lane, kept in 0–3 by the up and down handlers. Flower reads the
 * position and the two widths for its touch test.
 */
using UnityEngine;
using DG.Tweening;

public class Hero : MonoBehaviour {

	public static Hero Instance;
	public Transform FlowerGroup;
	public Transform HeroGroup;
	public int HeroWidth;
	public int FlowerWidth;
	public float[] HeroPositionYEnum;
	public int HeroIndex;
	private float heroY;
	void Awake(){
		Instance = this;
	}
	
	public Vector2 getHeroPosition(){
		return transform.position;
	}
	// 向上移动
	public void onUpTouched(){
		// Going past the last lane puts the index back and nothing moves. Otherwise the hero jumps
		// to the lane's x at the stored base height, and the bob starts again.
		HeroIndex++;
		if(HeroIndex == 4){
			HeroIndex = 3;
		}else{
			// The running bob is relative, so without DOKill it would keep moving alongside the
			// new tween.
			transform.DOKill();
			transform.position = new Vector3(HeroPositionYEnum[HeroIndex],heroY,0f);
			transform.DOMove(new Vector3(0f,10f,0f),0.5f).SetRelative().SetLoops(-1,LoopType.Yoyo).SetEase(Ease.Linear);
		}

	}
	// 向下移动
	public void onDownTouched(){
		HeroIndex--;
		if(HeroIndex == -1){
			HeroIndex = 0;
		}else{
			transform.DOKill();
			transform.position = new Vector3(HeroPositionYEnum[HeroIndex],heroY,0f);
			transform.DOMove(new Vector3(0f,10f,0f),0.5f).SetRelative().SetLoops(-1,LoopType.Yoyo).SetEase(Ease.Linear);
		}

	}
	// Use this for initialization
	void Start () {
		// heroY must be read before the first bob tween starts, so it is the base height.
		heroY = transform.position.y;
		HeroIndex = 1;
		// HeroPositionYEnum must already have four slots set up in the inspector, and
		// flowerFacArray must have at least four entries.
		HeroPositionYEnum [0] = FlowerManager.Instance.flowerFacArray [0].transform.position.x;
		HeroPositionYEnum [1] = FlowerManager.Instance.flowerFacArray [1].transform.position.x;
		HeroPositionYEnum [2] = FlowerManager.Instance.flowerFacArray [2].transform.position.x;
		HeroPositionYEnum [3] = FlowerManager.Instance.flowerFacArray [3].transform.position.x;
		transform.DOMove (new Vector3(0f,10f,0f),0.5f).SetRelative().SetLoops (-1,LoopType.Yoyo).SetEase(Ease.Linear);
		getHeroPosition ();
	}
	
	// Update is called once per frame
	void Update () {

	}
}
