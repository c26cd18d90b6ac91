// A test of each menu, panel and helper through the example's layout, then the rules they rest on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test: the constructor snapshots the game's static fields
/// and captures the console, and Dispose puts them back and empties the engine; tests also run one
/// at a time, since statics and the console are shared.
/// </summary>
public class GameTests : IDisposable
{
	/// <summary>
	/// Arrays are stored as clones, because tests change elements such as unlockedEpisodes[1] in
	/// place, and restoring the same array would keep the change.
	/// </summary>
	readonly Dictionary<FieldInfo, object> saved = new Dictionary<FieldInfo, object>();
	readonly TextWriter console = Console.Out;
	readonly StringWriter log = new StringWriter();

	public GameTests()
	{
		// Constants are skipped because they cannot be set; Time.timeScale, AudioListener.volume
		// and PlayerPrefs are reset by Engine.Clear instead.
		foreach (FieldInfo field in new[] { typeof(UserData), typeof(GameConstants), typeof(GameStartManager) }
			.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static)).Where(f => !f.IsLiteral))
			saved[field] = field.GetValue(null) is Array array ? array.Clone() : field.GetValue(null);
		Console.SetOut(log);
	}

	public void Dispose()
	{
		foreach (KeyValuePair<FieldInfo, object> field in saved)
			field.Key.SetValue(null, field.Value);
		Engine.Clear();
		Console.SetOut(console);
	}

	// What the tap logged.
	string Tap(string line)
	{
		// Clearing first leaves only what this tap and its second of frames wrote; a tap that
		// cannot be used fails the test.
		log.GetStringBuilder().Clear();
		Assert.True(Layout.Tap(line));
		return log.ToString();
	}

	static void Has(string logged, params string[] lines)
	{
		foreach (string line in lines)
			Assert.Contains(line, logged);
	}

	static string Text(string name) { return Layout.Find(name).GetComponent<UILabel>().text; }
	/// <summary>
	/// Uses activeInHierarchy, so a child of a hidden panel counts as hidden.
	/// </summary>
	static bool Shown(string name) { return Layout.Find(name).activeInHierarchy; }

	/// <summary>
	/// The menu layout sets the LevelLoaded handler; Frame(0) then applies the load, destroying
	/// what is not kept and laying out the game level.
	/// </summary>
	static void GamePlay()
	{
		Layout.MainMenu();
		Application.LoadLevel("GamePlay");
		Engine.Frame(0);
	}

	const string Click = "Effects plays once click\n";

	[Theory]
	[InlineData(false, true)]
	[InlineData(true, true)]
	[InlineData(false, false)]
	[InlineData(true, false)]
	public void EpisodeMenu_ShowsCoinsPriceLockAndLevels(bool episode2Open, bool levelMenu)
	{
		UserData.totalCoins = 120;
		UserData.unlockedEpisodes[1] = episode2Open;
		UserData.unlockedLevel[1] = 2;
		GameConstants.LevelMenuAdded = levelMenu;
		Layout.MainMenu();
		Assert.Equal("120", Text("EpisodeMenu/Coins"));
		Assert.Equal("$" + GameConstants.episodesPrices[1], Text("Episode2Price"));
		Assert.Equal(!episode2Open, Shown("Episode2Lock"));
		Assert.Equal(!episode2Open, Shown("Episode2Price"));
		Assert.Equal(!levelMenu, Shown("Episode1Level"));
		// Episode 2's level label shows only with episode 2 open and no level menu; the stored
		// index 2 is shown counting from one, as Level 3.
		Assert.Equal(episode2Open && !levelMenu, Shown("Episode2Level"));
		if (!levelMenu)
			Assert.Equal("Level 3", Text("Episode2Level"));
	}

	[Fact]
	public void LevelMenu_LocksPlayAndBack()
	{
		UserData.totalCoins = 40;
		Layout.MainMenu();
		Has(Tap("LevelMenu Enable"), "Analytics view: LEVEL MENU");
		Assert.Equal("40", Text("LevelMenu/Coins"));
		Assert.False(Shown("Level0/Lock"));
		Assert.True(Shown("Level1/Lock"));
		Assert.False(Shown("Level8"));

		// The menu is closed and reopened so that it shows the new unlocked level.
		UserData.unlockedLevel[0] = 1;
		Tap("LevelMenu Disable");
		Tap("LevelMenu Enable");
		Assert.False(Shown("Level1/Lock"));
		// Level2 is beyond the unlocked level 1, so the tap only clicks and loads nothing.
		Assert.Equal(Click, Tap("Level2 PlayLevel"));
		Has(Tap("LevelMenu Back"), Click, "Analytics event: Menu, LevelMenu, Back");

		// The load asked for here is applied within the tap's second of frames, so the level name
		// has already changed and the level menu is gone.
		Has(Tap("Level1 PlayLevel"), Click, "Analytics event: Menu, LevelMenu, Episode0Level1");
		Assert.Equal(1, UserData.currentLevel);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.False(Shown("LevelMenu"));
	}

	[Fact]
	public void LoadingScreen_HidesOnceTheLevelHasLoaded()
	{
		Layout.MainMenu();
		AllMenus.Instance.loading.SetActive(true);
		AllMenus.Instance.loading.GetComponent<LoadingScene>().LoadGamePlayScene();
		// In this frame Update still sees the load pending, since the load is applied only at the
		// frame's end, so the screen stays up; the next frame's Update hides it.
		Engine.Frame(0.25f);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.True(Shown("Loading"));
		Engine.Frame(0.25f);
		Assert.False(Shown("Loading"));
	}

	[Fact]
	public void Shop_ShowsPackagesAndPurchaseAddsNoCoins()
	{
		UserData.totalCoins = 50;
		Layout.MainMenu();
		Has(Tap("Shop Enable"), "Analytics view: SHOP");
		Assert.Equal("50", Text("Shop/Coins"));
		Assert.Equal(MetaData.inappPackagesPrices[4].ToString(), Text("Price4"));
		Assert.Equal("+" + MetaData.Instance.inappPackegesAmount[4], Text("Amount4"));
		Has(Tap("Shop PurchaseCoins 3"), Click, "Store: " + MetaData.PACKAGE_KEYS[3] + " asked for, not paid", "Analytics event: Shop, Buy, pkg3");
		Assert.Equal(50, UserData.totalCoins);
		Has(Tap("Shop HideShop"), Click, "Analytics event: Shop, Hide, Selected");
		// Called directly because, through Tap, Engine.Call would catch and log the exception, and
		// it would never reach Assert.Throws.
		Assert.Throws<FormatException>(() => Layout.Find("Shop").GetComponent<ShopMenuListner>().PurchaseCoins("three"));
		Assert.DoesNotContain("pkgthree", log.ToString());
	}

	[Fact]
	public void PauseMenu_FreezesShowsSettingsAndResumeCloses()
	{
		GamePlay();
		SoundManager.Instance.PlayGameBackgroundSound();
		Has(Tap("PauseMenu Enable"), "Background stops game music", "Analytics view: PAUSE MENU");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("SoundON"));
		Assert.False(Shown("SoundOFF"));
		Has(Tap("PauseMenu Resume"), Click, "Background plays game music");
		Assert.False(Shown("PauseMenu"));
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData("Buttons", 1)]
	[InlineData("Steering", 2)]
	[InlineData("Tilt", 3)]
	public void PauseMenu_EachControlIsStoredAndPaintedGreen(string control, int code)
	{
		// The stored choice sets which sprite starts green; zeroing it before the tap shows that
		// the handler writes the code into PlayerPrefs itself.
		UserData.userControl = code;
		GamePlay();
		Tap("PauseMenu Enable");
		UserData.userControl = 0;
		Has(Tap("PauseMenu " + control + "Selected"), Click, "Analytics event: PauseMenu, Controls, " + control);
		Assert.Equal(code, PlayerPrefs.GetInt("userControl"));
		Assert.Equal(new[] { code == 1, code == 2, code == 3 },
			new[] { "ButtonsControl", "SteeringControl", "TiltControl" }.Select(s => Layout.Find(s).GetComponent<UISprite>().color.Equals(Color.green)));
	}

	[Fact]
	public void PauseMenu_SoundRestartAndHome()
	{
		GamePlay();
		Tap("PauseMenu Enable");
		Has(Tap("PauseMenu Sound"), "Analytics event: PauseMenu, Sound, Selected");
		Assert.True(Shown("SoundOFF"));
		Has(Tap("PauseMenu Restart"), "Analytics event: PauseMenu, Restart, Episode0Level0", "Ads: full-screen ad asked for");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("PauseMenu") || Shown("Loading"));
		Tap("PauseMenu Enable");
		Has(Tap("PauseMenu Home"), "Analytics event: PauseMenu, Home, Episode0Level0", "Ads: full-screen ad asked for");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(7.2f)]
	[InlineData(8f)]
	public void LevelFail_PaysBonusAndHalfTheTimeRoundedUp(float remaining)
	{
		UserData.totalCoins = 100;
		GamePlay();
		UserData.remainingTimeForLevel = remaining;
		Has(Tap("LevelFail Enable"), "Analytics event: LevelFail, Episode0, Level0");
		Assert.Equal("$" + GameConstants.LevelfailBonus, Text("LevelBonus"));
		Assert.Equal("$4", Text("TimeBonus"));
		Assert.Equal("$" + (GameConstants.LevelfailBonus + 4), Text("Total"));
		Assert.Equal(104 + GameConstants.LevelfailBonus, PlayerPrefs.GetInt("totalCoins"));
		// Restart reloads the game level, so the fail panel is laid out again, hidden.
		Tap("LevelFail Restart");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.False(Shown("LevelFail"));
		Has(Tap("LevelFail Continue"), "Analytics event: LevelFail, Continue, Episode0Level0");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void Sound_SwitchesMutesAndPlaysOnlyWhileOn()
	{
		Layout.MainMenu();
		SoundManager sound = SoundManager.Instance;
		// A bare object, so the vehicle sound messages find no receiver and are logged, which puts
		// them in the expected output.
		GameStartManager.PlayerVehicle = new GameObject("Car");
		// Disabled first, to show that playing game music turns the listener back on.
		Camera.main.GetComponent<AudioListener>().enabled = false;
		sound.PlayGameBackgroundSound();
		Assert.True(sound.BackgroundSource.loop && Camera.main.GetComponent<AudioListener>().enabled);
		sound.PlayMenuBackgroundSound();
		sound.PlayCoinsSound();
		sound.PlayLevelCompleteSound();
		Assert.Equal("Background plays game music\nBackground plays menu music\nEffects plays once coins\nBackground stops menu music\n"
			+ "SendMessage PauseVehicleSound has no receiver on Car\nEffects plays once level complete\n", log.ToString());

		// The first switch turns sound off: 0 is saved, the volume drops to 0, and none of the
		// plays below logs anything.
		sound.SetSound();
		Assert.Equal(0, PlayerPrefs.GetInt("isSound"));
		Assert.Equal(0, AudioListener.volume);
		log.GetStringBuilder().Clear();
		sound.PlayButtonPressSound();
		sound.PlayLevelFailSound();
		sound.ResumeGameSounds();
		Assert.Equal("", log.ToString());

		sound.SetSound();
		Assert.Equal(1, AudioListener.volume);
		sound.ResumeGameSounds();
		Assert.Equal("Background plays game music\nSendMessage ResumeVehicleSound has no receiver on Car\n", log.ToString());
	}

	[Fact]
	public void SaveData_WritesThePlayerToPlayerPrefs()
	{
		UserData.totalCoins = 77;
		UserData.unlockedEpisodes[1] = true;
		UserData.unlockedLevel[1] = 5;
		UserData.isSound = false;
		UserData.userControl = 3;
		UserData.Instance.SaveData();
		Has(File.ReadAllText("PlayerPrefs.txt"), "totalCoins=77", "unlockedEpisode1=1", "unlockedLevel1=5", "isSound=0", "userControl=3");
	}

	[Fact]
	public void ReturnFromGame_LoadsTheMenusOnTheLevelMenu()
	{
		GamePlay();
		UserData.unlockedLevel[0] = 3;
		GameManager.Instance.ReturnFromGame();
		// ReturnFromGame shows the level menu at once, and this frame applies the load; the menu
		// stays up through it, and with level 3 unlocked, Level3 shows without its lock.
		Engine.Frame(0.25f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Null(Layout.Find("HUD"));
		Assert.True(Shown("LevelMenu"));
		Assert.False(Shown("Level3/Lock"));
	}

	[Fact]
	public void Confirm_ShowsMessageYesSendsConfirmedNoCloses()
	{
		Layout.MainMenu();
		Tap("Confirm Enable");
		Assert.Equal("Unlock episode 2?", Text("Confirm/Message"));
		// The confirm panel's caller is the episode menu, which has no confirmed method, so
		// SendMessage logs that.
		Assert.Equal(Click + "SendMessage confirmed has no receiver on EpisodeMenu\n", Tap("Confirm Yes"));
		Assert.False(Shown("Confirm"));
		Tap("Confirm Enable");
		Assert.Equal(Click, Tap("Confirm No"));
		Assert.False(Shown("Confirm"));
	}

	[Fact]
	public void Popup_ShowsMessageOkCloses()
	{
		Layout.MainMenu();
		Tap("Popup Enable");
		Assert.Equal("Not enough coins", Text("Popup/Message"));
		Tap("Popup Ok");
		Assert.False(Shown("Popup"));
	}

	[Fact]
	public void EnableDisable_ShowsAndHidesAPanel()
	{
		Layout.MainMenu();
		Tap("Shop Enable");
		Assert.True(Shown("Shop"));
		Tap("Shop Disable");
		Assert.False(Shown("Shop"));
	}

	[Fact]
	public void GameplayPauseButton_Clicks()
	{
		GamePlay();
		Assert.Equal(Click, Tap("HUD pause"));
	}

	[Fact]
	public void Fade_ShrinksRisesAndFadesThenIsDestroyed()
	{
		GamePlay();
		// The game level was laid out after the previous frame had run its scripts, so this
		// zero-length frame is where Fade gets Start; Seconds(1) then moves one second on.
		Engine.Frame(0);
		Layout.Seconds(1);
		GameObject fade = Layout.Find("Fade");
		Assert.Equal(new Vector3(0.4f, 0.4f, 0.4f), fade.transform.localScale);
		Assert.Equal(new Vector3(0, 0.8f, 0), fade.transform.position);
		Assert.Equal(0.7f, fade.GetComponent<SpriteRenderer>().color.a, 3);
		// Switching the object off also drops its coroutines, since Frame removes those whose
		// owner is inactive; once it is back on and one frame has run, the alpha is 1 again.
		fade.SetActive(false);
		fade.SetActive(true);
		Engine.Frame(0);
		Assert.Equal(1, fade.GetComponent<SpriteRenderer>().color.a);
		Layout.Seconds(4);
		Assert.Null(Layout.Find("Fade"));
	}

	[Fact]
	public void FadeMaterial_AlphaFallsToZeroThenRisesToOne()
	{
		GamePlay();
		Material material = Layout.Find("Glow").GetComponent<FadeMaterial>().mat;
		List<float> alphas = new List<float>();
		for (int frame = 0; frame < 40; frame++)
		{
			Engine.Frame(0.25f);
			alphas.Add(material.color.a);
		}
		int zero = alphas.IndexOf(0);
		Assert.True(zero > 0);
		Assert.Contains(1, alphas.Skip(zero));
		// Only the alpha moves; the orange colour set by the layout is unchanged.
		Assert.Equal(new Color(1, 0.5f, 0, 1), material.color with { a = 1 });
	}

	[Fact]
	public void Destroyer_LogsAndDestroysWhatEntersIt()
	{
		GamePlay();
		// The trigger message is sent directly, with the collider of a new root object.
		Layout.Find("Destroyer").SendMessage("OnTriggerEnter2D", new GameObject("Rock").AddComponent<Collider2D>());
		Assert.Equal("Rock\n", log.ToString());
		Assert.Null(Layout.Find("Rock"));
	}

	[Fact]
	public void DontDestroy_KeepsItsObjectAcrossALevelLoad()
	{
		GamePlay();
		// The LevelLoaded handler lays out only GamePlay, so after this load the HUD is gone while
		// the camera, kept by DontDestroy, stays.
		Application.LoadLevel("MainMenu");
		Engine.Frame(0);
		Assert.Null(Layout.Find("HUD"));
		Assert.NotNull(Layout.Find("Main Camera"));
	}

	[Fact]
	public void Singletons_SceneOneElseHiddenOneSecondCopyDestroysItself()
	{
		Layout.MainMenu();
		UserData first = Layout.Find("UserData").GetComponent<UserData>();
		Assert.Same(first, UserData.Instance);
		// A second UserData destroys its own object, and the first stays as Instance.
		new GameObject("Copy").AddComponent<UserData>();
		Assert.Null(Layout.Find("Copy"));
		Assert.Same(first, UserData.Instance);
		// With the scene emptied, Instance yields a new object flagged HideAndDontSave.
		Engine.Clear();
		Assert.Equal(HideFlags.HideAndDontSave, UserData.Instance.gameObject.hideFlags);

		// Read before its Awake, the scene's one stays.
		Engine.Clear();
		// The object is off while both scripts are added, so no Awake runs; switching it on calls
		// Awake in component order, ReadsUserData first, so Instance is read before UserData's own
		// Awake, and the scene's copy must still be the one that stays.
		GameObject scene = new GameObject("Scene");
		scene.SetActive(false);
		scene.AddComponent<ReadsUserData>();
		UserData data = scene.AddComponent<UserData>();
		scene.SetActive(true);
		Assert.NotNull(Layout.Find("Scene"));
		Assert.Same(data, UserData.Instance);
	}

	class ReadsUserData : MonoBehaviour
	{
		void Awake()
		{
			Assert.NotNull(UserData.Instance);
		}
	}
}
