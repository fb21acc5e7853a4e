// The engine's part of the scene "GameScene", built in code on a 720 x 1280 phone screen: no scene or prefab file is written.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class GameScene {
	/// <summary>
	/// Screen.height is set first because it is a plain field here that starts at 0. Engine.Start
	/// rereads the saved PlayerPrefs and builds the scene. The single Step sends each active
	/// behaviour its Start before the first player line, so a second call gives a fresh scene on
	/// the saved data.
	/// </summary>
	public static void Start(){
		Screen.height = 1280;
		Engine.Start("GameScene", Build);
		Engine.Step();
	}
	/// <summary>
	/// Each AddComponent sends Awake at once, before the fields below are set, so the scripts can
	/// count on these links only from Start. Behaviours get Start and Update in object order, so
	/// the managers made here come before the UI.
	/// </summary>
	static void Build(){
		var buttons = Make("ButtonManager", null, 0, 0).AddComponent<ButtonManager>();
		Make("DataManager", null, 0, 0).AddComponent<DataManager>();
		Make("BuyTimeManager", null, 0, 0).AddComponent<BuyTimeManager>();
		Make("AndroidManager", null, 0, 0).AddComponent<AndroidManager>();
		var ui = Make("UIManager", null, 0, 0).AddComponent<UIManager>();
		var tweens = Make("DoTweenManager", null, 0, 0).AddComponent<DoTweenManager>();

		ui.StartUIGroup = Make("StartUIGroup", null, 360, 640).transform;
		ui.StartPlayGroup = Make("StartPlayGroup", null, 360, 400).transform;
		// As a child of StartPlayGroup, btn_start is hidden and untappable whenever that group is
		// inactive, since a tap checks activeInHierarchy.
		tweens.btn_start = Tap("btn_start", ui.StartPlayGroup, 360, 400, buttons.onStartBtnTouched).transform;
		tweens.btn_exit = Tap("btn_exit", null, 80, 1200, buttons.onExitBtnTouched).transform;
		tweens.btn_shop = Tap("btn_shop", null, 640, 1200, buttons.onShopBtnTouched).transform;
		ui.text_discription = Label("text_discription", null, 360, 800, "Move up and down to dodge the flowers, or tap them");
		ui.GameUIGroup = Make("GameUIGroup", null, 360, 640).transform;
		tweens.scoreUI = Make("scoreUI", ui.GameUIGroup, 360, 1000).transform;
		ui.userScoreNum = Label("userScoreNum", tweens.scoreUI, 360, 1000, "");
		ui.userCoinNum = Label("userCoinNum", ui.GameUIGroup, 600, 1120, "");
		tweens.buyCoinNumText = Label("buyCoinNumText", null, 600, 1080, "");
		tweens.buyCoinNumText.gameObject.SetActive(false);

		ui.ShopUIGroup = Make("ShopUIGroup", null, 360, 640).transform;
		Tap("ShopBg", ui.ShopUIGroup, 360, 640, buttons.onShopBgTouched);
		// Thirteen shop items sit 70 apart, from y 1030 (i = 1) down to 190 (i = 13), each bound
		// by name to ButtonManager's onItemNTouched; CreateDelegate throws if such a method is
		// missing.
		for (int i = 1; i <= 13; i++) {
			Tap("item" + i, ui.ShopUIGroup, 360, 1100 - 70 * i, (Action)Delegate.CreateDelegate(typeof(Action), buttons, "onItem" + i + "Touched"));
		}
		ui.ShopUIGroup.gameObject.SetActive(false);

		ui.GameOverUIGroup = Make("GameOverUIGroup", null, 360, 640).transform;
		ui.text_defen = Label("text_defen", ui.GameOverUIGroup, 360, 900, "Score");
		ui.text_thisScore = Label("text_thisScore", ui.GameOverUIGroup, 360, 820, "");
		ui.text_bestScore = Label("text_bestScore", ui.GameOverUIGroup, 360, 740, "");
		ui.text_timeDown = Label("text_timeDown", ui.GameOverUIGroup, 360, 660, "");
		ui.btn_revive = Tap("btn_revive", ui.GameOverUIGroup, 360, 500, buttons.onReviveBtnTouched);
		ui.btn_retry = Tap("btn_retry", ui.GameOverUIGroup, 200, 400, buttons.onRetryBtnTouched);
		ui.btn_home = Tap("btn_home", ui.GameOverUIGroup, 520, 400, buttons.onHomeBtnTouched);
		ui.GameOverUIGroup.gameObject.SetActive(false);

		var flowers = Make("FlowerGroup", null, 0, 0).AddComponent<FlowerManager>();
		flowers.flowerFacArray = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// Four spawn points sit at x 90, 270, 450 and 630 (90 + 180 * i), all at y -100.
			flowers.flowerFacArray[i] = Make("spawn" + i, flowers.transform, 90 + 180 * i, -100);
		}
		var prefabs = Make("Prefabs", null, 0, 0);
		// Prefabs is inactive, so the Flower template under it gets no Start or Update and Find
		// skips it. Instantiate unparents a clone and copies the Flower's own active flag, so
		// clones are active.
		prefabs.SetActive(false);
		flowers.flowerPrefab = Make("Flower", prefabs.transform, 0, 0);
		// The handler's target is the template's Flower; cloning remaps a delegate whose target is
		// a cloned part, so each clone's button calls its own Flower.
		flowers.flowerPrefab.AddComponent<Button>().onClick = flowers.flowerPrefab.AddComponent<Flower>().onSelfTouched;

		var hero = Make("Hero", null, 270, 300).AddComponent<Hero>();
		hero.FlowerGroup = flowers.transform;
		hero.HeroGroup = Make("HeroGroup", null, 360, 100).transform;
		hero.HeroWidth = 100;
		hero.FlowerWidth = 100;
		hero.HeroPositionYEnum = new float[4];
		Tap("btn_up", hero.HeroGroup, 630, 100, hero.onUpTouched);
		Tap("btn_down", hero.HeroGroup, 90, 100, hero.onDownTouched);
		hero.HeroGroup.gameObject.SetActive(false);
	}
	/// <summary>
	/// The parent is set before the position, so x and y are world coordinates. For example,
	/// scoreUI at (360, 1000) under GameUIGroup at (360, 640) is stored as local (0, 360) and
	/// follows the group.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x, float y){
		var o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.position = new Vector3(x, y, 0f);
		return o;
	}
	static Text Label(string name, Transform parent, float x, float y, string text){
		var label = Make(name, parent, x, y).AddComponent<Text>();
		label.text = text;
		return label;
	}
	static Button Tap(string name, Transform parent, float x, float y, Action onClick){
		var button = Make(name, parent, x, y).AddComponent<Button>();
		button.onClick = onClick;
		return button;
	}
}
