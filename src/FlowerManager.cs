/*
 * Spawns flowers at the spawn points in flowerFacArray, picking a random one of the first four
 * each time but not the same one twice in a row. The first batch is scheduled with random delays.
 * After that, each flower that leaves play calls createNextFlower, which adds one flower plus,
 * from scores of 20 and 50, extra chances of a second one. The score comes from
 * UIManager.userScore.
 */
using UnityEngine;
using System.Collections;

public class FlowerManager : MonoBehaviour {	
	public static FlowerManager Instance;
	public GameObject flowerPrefab;
	public GameObject[] flowerFacArray;
	private GameObject flower;
	//------- 
	private int index;
	private int indexPre;// 前
	//------
	private Vector3 flowerScale;
	//------------------- 不同分数段会出现不同的花朵 ---------------
	private ArrayList flowerArray1;
	private ArrayList flowerArray2;
	private ArrayList flowerArray3;
	private ArrayList flowerArray4;
	private ArrayList flowerArray5;
	private ArrayList flowerArray6;
	//-------------------
	
	void Awake(){
		Instance = this;
	}

	void Start () {
		flowerArray1 = new ArrayList();
		flowerArray2 = new ArrayList();
		flowerArray3 = new ArrayList();
		flowerArray4 = new ArrayList();
		flowerArray5 = new ArrayList();
		flowerArray6 = new ArrayList();
	
		index = 0;
		indexPre = 0;
		flowerScale = new Vector3(1.1f,1.1f,0f);
	}
	//--------- 产生下一个花朵 -------
	public void createNextFlower(){
		createFlowerWithIndex ();
		//----------------- 制造混乱程度 -------------
		if(UIManager.Instance.userScore >= 20){
			// Integer Random.Range leaves out the upper bound, so this gives 21 values, and
			// rolling 1 is a 1-in-21 chance. At 50 or more both checks run, each as a separate
			// roll.
			int createNum = Random.Range (0,21);// 0-20
			if(createNum == 1){// 二十分之一的概率
				createFlowerWithIndex ();
			}
		}
		//----------------- 制造更大的混乱程度 -------------
		if(UIManager.Instance.userScore >= 50){
			int createNum = Random.Range (0,21);// 0-20
			if(createNum == 1){// 二十分之一的概率
				createFlowerWithIndex ();
			}
		}
	}
	//------------  实例化第一批花朵 ---------------
	public void createFlowerFirstTime(){
		// Schedules one delayed spawn per array entry. Each delay is drawn on its own in 0.5–3 s,
		// so the order and spacing vary.
		for(int i=0;i<flowerFacArray.Length;i++){
			float t = Random.Range(0.5f,3.0f);
			Invoke("createFlowerWithIndex",t);
		}
	}
	//------------- 给核弹产生随机位置 -----
	private void createFlowerWithIndex(){
		// Gives 0–3, so flowerFacArray needs at least four entries. A repeat of the previous index
		// moves on by one and wraps 3 to 0; for example, a previous 3 and a roll of 3 give 0.
		index = Random.Range (0,4);
		if(index == indexPre){
			index ++;
			if(index == 4){
				index = 0;
			}
		}
		flower = Instantiate (flowerPrefab,flowerFacArray [index].transform.position,flowerFacArray [index].transform.rotation) as GameObject;
		flower.transform.parent = transform;
		// On screens taller than 1000 px, flowers are scaled up to 1.1.
		if(Screen.height > 1000){
			flower.transform.localScale = flowerScale;
		}
		indexPre = index;
	}
	
	//------------ 创建花朵 --------相当于实例化第一批的时候
	private void createFlower(){
		for(int i=0;i<flowerFacArray.Length;i++){
			flower = Instantiate (flowerPrefab,flowerFacArray [i].transform.position,flowerFacArray [i].transform.rotation) as GameObject;
			flower.transform.parent = transform;
		}

	}
	// Update is called once per frame
	void Update () {
	
	}
}
