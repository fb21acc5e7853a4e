// One short test per job of ../shared/JOBS.md, then the rules they rest on: each through the scene that the start example
// builds, driven by a player's lines. The scripts keep static state, so all tests stay in this one class and run one at a time.
using System;
using System.IO;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test, so the constructor gives each test a fresh scene on an
/// empty prefs file, and Dispose deletes that file afterwards.
/// </summary>
public class GameTests : IDisposable {
	/// <summary>
	/// GetTempFileName creates the file empty, so PlayerPrefs.Load finds it and reads no values, as
	/// on a first run.
	/// </summary>
	readonly string prefsFile = Path.GetTempFileName();

	public GameTests(){
		// This must be set before GameScene.Start, because Engine.Start loads the prefs from this
		// path and every later Save writes to it.
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
		// Billing.paid is static and a test may set it, so each test starts unpaid.
		Billing.paid = false;
		GameScene.Start();
	}
	public void Dispose(){
		File.Delete(prefsFile);
	}
	/// <summary>
	/// The screen text that Player.Do returns is dropped; the tests read the objects instead.
	/// </summary>
	static void Do(params string[] lines){
		foreach (var line in lines) Player.Do(line);
	}
	/// <summary>
	/// Unlike GameObject.Find, this also finds inactive objects, and First throws when no object
	/// has the name.
	/// </summary>
	static GameObject Part(string name) => Engine.objects.First(o => o.name == name);
	static bool Shown(string name) => GameObject.Find(name) != null;
	static string Label(string name) => Part(name).GetComponent<Text>().text;
	/// <summary>
	/// These are clones of the Flower template, since Instantiate adds "(Clone)" to the name.
	/// </summary>
	static GameObject[] Flowers => Engine.objects.Where(o => o.name == "Flower(Clone)").ToArray();
	static int Coins => DataManager.Instance.getCoinNum();

	// Moves the hero into the lane of the lowest flower until one hits it.
	static void Crash(){
		// Gives up after 300 rounds of 0.1 s, that is 30 s of game time, and leaves the assert
		// below to fail.
		for (int i = 0; i < 300 && !Shown("GameOverUIGroup"); i++) {
			var lowest = Flowers.Where(f => f.activeInHierarchy).OrderBy(f => f.transform.position.y).FirstOrDefault();
			// The lane is the index in HeroPositionYEnum equal to the flower's x; with no active
			// flower, the hero keeps its lane.
			var lane = lowest == null ? Hero.Instance.HeroIndex : Array.IndexOf(Hero.Instance.HeroPositionYEnum, lowest.transform.position.x);
			while (Hero.Instance.HeroIndex < lane) Do("tap btn_up");
			while (Hero.Instance.HeroIndex > lane) Do("tap btn_down");
			Do("wait 0.1");
		}
		Assert.True(Shown("GameOverUIGroup"));
	}

	[Fact]
	public void StartScreenPulsesTheStartButtonAndShowsTheCoins(){
		// An empty prefs file starts with 200 coins.
		Assert.Equal("200", Label("userCoinNum"));
		// The checks at 0.5, 2 and 2.5 s expect the start button scaled up, then back near 1, then
		// up again.
		Do("wait 0.5");
		Assert.InRange(Part("btn_start").transform.localScale.x, 1.05f, 1.1f);
		Do("wait 1.5");
		Assert.InRange(Part("btn_start").transform.localScale.x, 1f, 1.01f);
		Do("wait 0.5");
		Assert.InRange(Part("btn_start").transform.localScale.x, 1.05f, 1.1f);
	}

	[Fact]
	public void StartingAGameShowsTheControlsAndOneFlowerPerSpawnPointInChangingLanes(){
		Do("tap btn_start", "wait 0.5");
		Assert.False(Shown("StartUIGroup") || Shown("StartPlayGroup"));
		Assert.True(Shown("HeroGroup"));
		Assert.Empty(Flowers);
		Do("wait 3");
		// 150 below the screen height of 1280, so y is 1130 once the game has started.
		Assert.Equal(Screen.height - 150, Part("scoreUI").transform.position.y, 0.01);
		var lanes = Flowers.Select(f => f.transform.position.x).ToArray();
		Assert.Equal(4, lanes.Length);
		// Each lane is compared only with the one before it in object order, so neighbours differ
		// but a lane may come back later.
		Assert.All(lanes.Skip(1), (x, i) => Assert.NotEqual(lanes[i], x));
	}

	[Fact]
	public void AFlowerThatReachesTheTopScoresAndANewOneStarts(){
		// The test relies on this negative width to let the flowers pass the hero without a crash.
		Hero.Instance.HeroWidth = -1000;
		Do("tap btn_start", "wait 9");
		// In 9 s, four flowers reach the top for 4 points, and four new ones replace them.
		Assert.Equal("4", Label("userScoreNum"));
		Assert.Equal(4, Flowers.Length);
	}

	[Fact]
	public void ExtraFlowersComeOneTimeIn21From20PointsAndAgainFrom50(){
		// Each createNextFlower call makes at least one flower, so what exceeds the 1050 calls
		// counts the extras.
		int Extra(int score){
			UIManager.Instance.userScore = score;
			var before = Flowers.Length;
			for (int i = 0; i < 1050; i++) FlowerManager.Instance.createNextFlower();
			return Flowers.Length - before - 1050;
		}
		// 1050 / 21 = 50, so 25 to 80 brackets about 50 extras at 20 points, and 60 to 140
		// brackets about twice that at 50 points.
		Assert.Equal(0, Extra(19));
		Assert.InRange(Extra(20), 25, 80);
		Assert.InRange(Extra(50), 60, 140);
	}

	[Fact]
	public void TappingAFlowerScoresAndHidesTheDescriptionAndTheExitAndShopButtons(){
		Hero.Instance.HeroWidth = -1000;
		Do("tap btn_start", "wait 3.2");
		// Find gives the first active clone in object order, which is also the one the tap below
		// hits.
		var tapped = GameObject.Find("Flower(Clone)");
		Do("tap Flower(Clone)", "wait 0.1");
		Assert.Equal("1", Label("userScoreNum"));
		Assert.DoesNotContain(tapped, Flowers);
		Assert.Equal(4, Flowers.Length);
		Assert.False(Shown("text_discription") || Shown("btn_exit") || Shown("btn_shop"));
	}

	[Fact]
	public void TheHeroMovesOneLaneAndBobs(){
		Do("tap btn_start", "wait 0.2", "tap btn_up", "wait 0.25");
		// One tap up moves the hero 180, from x 270 to 450; the bob keeps y between 302 and 308.
		Assert.Equal(450, Hero.Instance.transform.position.x);
		Assert.InRange(Hero.Instance.transform.position.y, 302, 308);
		Do("tap btn_down");
		Assert.Equal(270, Hero.Instance.transform.position.x);
		// The lane change is instant, as the x checks right after each tap show, so the one tween
		// left on the hero is the bob, which DOKill counts.
		Assert.Equal(1, Hero.Instance.transform.DOKill());
	}

	[Fact]
	public void TheHeroStopsAtBothEnds(){
		// The extra taps would go past the end lanes, so the hero stops at 630 and then at 90.
		Do("tap btn_start", "wait 0.2", "tap btn_up", "tap btn_up", "tap btn_up");
		Assert.Equal(630, Hero.Instance.transform.position.x);
		Do("tap btn_down", "tap btn_down", "tap btn_down", "tap btn_down", "tap btn_down");
		Assert.Equal(90, Hero.Instance.transform.position.x);
	}

	[Fact]
	public void ACrashHidesTheFlowersSavesTheScoreAndShowsTheGameOverScreen(){
		Do("tap btn_start");
		Crash();
		var score = Label("userScoreNum");
		// Ten more seconds show that nothing moves on after the crash: the labels still match the
		// saved score.
		Do("wait 10");
		Assert.False(Part("FlowerGroup").activeSelf);
		Assert.Equal(score, Label("userScoreNum"));
		Assert.Equal(score, Label("text_thisScore"));
		Assert.Equal(score, DataManager.Instance.getUserScore().ToString());
		Assert.Equal(score, Label("text_bestScore"));
		// A first game's score is a new best, shown in red.
		Assert.Equal(Color.red, Part("text_thisScore").GetComponent<Text>().color);
	}

	[Fact]
	public void GameOverButtonsDoNothingInTheirFirstSecondThenRetryStartsANewGameAtOnce(){
		Do("tap btn_start");
		Crash();
		// All three taps come within the first second after the crash and are ignored: the game
		// over screen stays and no coins are spent.
		Do("tap btn_revive", "tap btn_home", "tap btn_retry", "wait 0.5");
		Assert.True(Shown("GameOverUIGroup"));
		Assert.Equal(200, Coins);
		// At 0.5 + 0.6 = 1.1 s after the crash, retry works and the score starts again from 0.
		Do("wait 0.6", "tap btn_retry", "wait 0.3");
		Assert.False(Shown("GameOverUIGroup") || Shown("StartUIGroup") || Shown("StartPlayGroup"));
		Assert.True(Shown("HeroGroup"));
		Assert.Equal("0", Label("userScoreNum"));
	}

	[Fact]
	public void HomeGoesBackToTheStartScreen(){
		Do("tap btn_start");
		Crash();
		Do("wait 1.1", "tap btn_home", "wait 0.2");
		Assert.True(Shown("btn_start"));
		Assert.False(Shown("GameOverUIGroup") || Shown("HeroGroup"));
	}

	[Fact]
	public void ReviveCosts100CoinsAndKeepsThePointsOrOpensTheShopBelow100(){
		Hero.Instance.HeroWidth = -1000;
		// The tapped flower gives 1 point before the crash.
		Do("tap btn_start", "wait 3.2", "tap Flower(Clone)");
		Hero.Instance.HeroWidth = 100;
		Crash();
		Do("wait 1.1", "tap btn_revive", "wait 0.3");
		// Revive takes 100 of the 200 coins and keeps the 1 point.
		Assert.Equal(100, Coins);
		Assert.Equal("1", Label("userScoreNum"));
		Assert.Equal(1, UIManager.Instance.userScore);
		Assert.True(Shown("HeroGroup"));
		// This leaves 99 coins, below the 100 a revive costs, so the second revive opens the shop
		// over the game over screen and spends nothing.
		DataManager.Instance.addCoinNum(-1);
		Crash();
		Do("wait 1.1", "tap btn_revive", "wait 0.3");
		Assert.True(Shown("ShopUIGroup") && Shown("GameOverUIGroup"));
		Assert.Equal(99, Coins);
	}

	[Fact]
	public void TheShopOpensAndClosesOnItsBackground(){
		Do("tap btn_shop", "wait 0.2");
		Assert.True(Shown("ShopUIGroup"));
		Do("tap ShopBg", "wait 0.2");
		Assert.False(Shown("ShopUIGroup"));
	}

	[Fact]
	public void BuyingCoinsAddsThemOnlyWhenPaid(){
		Do("tap btn_shop", "wait 0.2");
		// Taps all thirteen items; while unpaid, none adds coins or shows the amount text.
		var items = Enumerable.Range(1, 13).Select(i => "tap item" + i).ToArray();
		Do(items);
		Assert.Equal("200", Label("userCoinNum"));
		Assert.False(Shown("buyCoinNumText"));
		Billing.paid = true;
		Do(items);
		// Once paid, the items add 4 up to 5000, 12484 in all, to the 200 start coins, for 12684.
		Assert.Equal(200 + 4 + 50 + 110 + 170 + 240 + 310 + 400 + 570 + 770 + 1000 + 1360 + 2500 + 5000, Coins);
		Assert.Equal(Coins.ToString(), Label("userCoinNum"));
		// The amount text shows the last purchase.
		Assert.Equal("+ 5000", Label("buyCoinNumText"));
		var start = Part("buyCoinNumText").transform.position.y;
		// Within 0.6 s the text rises, then hides and is back at its starting height.
		Do("wait 0.3");
		Assert.True(Part("buyCoinNumText").transform.position.y > start);
		Do("wait 0.3");
		Assert.False(Shown("buyCoinNumText"));
		Assert.Equal(start, Part("buyCoinNumText").transform.position.y);
	}

	[Fact]
	public void ExitEndsTheProgram(){
		// Exit asks the Android bridge for exitGame, which ends the frame loop.
		Do("tap btn_exit");
		Assert.False(Engine.running);
	}

	[Fact]
	public void PlayTimeIsSavedEvery10SecondsResumesAndAsksToBuyTimeAt600(){
		Do("wait 10");
		// Ten seconds of play write 10 into the prefs file itself.
		Assert.Contains("timeDownNum=10", File.ReadAllText(prefsFile));
		// A saved 590 is read at the next start; 25 s later the count has stopped at 600, and
		// since it is unpaid, the time was not bought.
		File.WriteAllText(prefsFile, "timeDownNum=590");
		GameScene.Start();
		Do("wait 25");
		Assert.Equal(600, PlayerPrefs.GetInt("timeDownNum"));
		Assert.Equal(0, PlayerPrefs.GetInt("IsBuyTimeSucceed"));
		Billing.paid = true;
		GameScene.Start();
		// Once paid, the purchase of time goes through within 2 s.
		Do("wait 2");
		Assert.Equal(1, PlayerPrefs.GetInt("IsBuyTimeSucceed"));
		GameScene.Start();
		Do("wait 20");
		// After the purchase, 20 s more leave the saved count at 600.
		Assert.Contains("timeDownNum=600", File.ReadAllText(prefsFile));
	}

	[Fact]
	public void CoinsAndBestScoreOutlastTheProgramThe200CoinsComeOnceAndABelowBestScoreIsBlack(){
		Hero.Instance.HeroWidth = -1000;
		Do("tap btn_start", "wait 9");
		Hero.Instance.HeroWidth = 100;
		Crash();
		var best = DataManager.Instance.getUserBestScore();
		// Four flowers reached the top before the crash, so the best is at least 4.
		Assert.True(best >= 4);
		Do("wait 1.1", "tap btn_revive", "wait 0.3", "tap btn_exit");
		GameScene.Start();
		// After the 100-coin revive and a restart there are 100 coins, since the 200 are not given
		// again.
		Assert.Equal("100", Label("userCoinNum"));
		Assert.Equal(best, DataManager.Instance.getUserBestScore());
		Do("tap btn_start");
		Crash();
		// The second game ends below the best, so its score is black and the best label keeps the
		// old best.
		Assert.Equal(Color.black, Part("text_thisScore").GetComponent<Text>().color);
		Assert.Equal(best.ToString(), Label("text_bestScore"));
	}
}
