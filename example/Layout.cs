// The engine's part: lays out the two levels as their scenes would (sounds and art are blank
// placeholders), delivers the player's taps and runs the frames. The tests use it too.
using System;
using System.Linq;
using UnityEngine;

public static class Layout
{
	/// <summary>
	/// Creates a named object in the scene; a null parent leaves it at the root, because
	/// parent?.transform is then null.
	/// </summary>
	static GameObject Make(string name, GameObject parent)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent?.transform;
		return made;
	}

	// A panel starts hidden, so that its scripts see their wired fields when it opens.
	static GameObject Panel(string name, GameObject parent)
	{
		GameObject panel = Make(name, parent);
		panel.SetActive(false);
		// EnableDisable is what a tap of "<panel> Enable" or "<panel> Disable" reaches, so every
		// panel can be shown and hidden by name.
		panel.AddComponent<EnableDisable>();
		return panel;
	}

	static UILabel Label(string name, GameObject parent, string text = null)
	{
		UILabel label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<UISprite>();
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	public static void MainMenu()
	{
		// The load is only recorded until a frame runs, so Frame(0) applies it at once: each
		// object whose root is not kept is destroyed and loadedLevelName becomes MainMenu, before
		// any of this layout exists.
		Application.LoadLevel("MainMenu");
		Engine.Frame(0);
		// This handler is set after that frame, and it lays out the game level when a later frame
		// finishes a GamePlay load; any other level name, MainMenu included, lays out nothing.
		Engine.LevelLoaded = level => { if (level == "GamePlay") GamePlay(); };

		GameObject camera = Make("Main Camera", null);
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioListener>();
		camera.AddComponent<DontDestroy>();

		GameObject speakers = Make("SoundManager", null);
		SoundManager sound = speakers.AddComponent<SoundManager>();
		sound.BackgroundSource = Make("Background", speakers).AddComponent<AudioSource>();
		sound.GameEffectsScource = Make("Effects", speakers).AddComponent<AudioSource>();
		sound.MenuBackgroundSound = Clip("menu music");
		sound.GameBackgroundSound = Clip("game music");
		sound.ButtonPressSound = Clip("click");
		sound.Coinsound = Clip("coins");
		sound.LevelCompleteSound = Clip("level complete");
		sound.LevelFailSound = Clip("level fail");
		Make("UserData", null).AddComponent<UserData>();
		Make("MetaData", null).AddComponent<MetaData>();
		Make("GameManager", null).AddComponent<GameManager>();

		GameObject all = Make("AllMenus", null);
		// While the root is off, adding components calls no Awake or OnEnable, so each script
		// first runs when the root is switched on at the end, with all its fields already wired.
		all.SetActive(false);
		AllMenus menus = all.AddComponent<AllMenus>();

		GameObject episodes = Panel("EpisodeMenu", all);
		EpisodeMenuData episodeData = episodes.AddComponent<EpisodeMenuData>();
		episodeData.coinsLbl = Label("Coins", episodes);
		episodeData.episode1unlockedlevel = Label("Episode1Level", episodes);
		episodeData.episode2unlockedlevel = Label("Episode2Level", episodes);
		episodeData.episode2PriceLbl = Label("Episode2Price", episodes);
		episodeData.episode2Lock = Sprite("Episode2Lock", episodes).gameObject;
		// The parent is still off, so this only marks the episode menu as the one panel that opens
		// with the root; the other panels stay hidden then.
		episodes.SetActive(true);

		menus.levelmenu = Panel("LevelMenu", all);
		menus.levelmenu.AddComponent<LevelMenuData>().coinsLbl = Label("Coins", menus.levelmenu);
		menus.levelmenu.AddComponent<LevelMenuListener>();
		for (int i = 0; i < 9; i++)
		{
			LevelButton button = Sprite("Level" + i, menus.levelmenu).gameObject.AddComponent<LevelButton>();
			button.LevelNo = i;
			button.LockIcon = Sprite("Lock", button.gameObject).gameObject;
		}

		GameObject shop = Panel("Shop", all);
		ShopMenuListner shopListener = shop.AddComponent<ShopMenuListner>();
		shopListener.totalCoins = Label("Coins", shop);
		for (int i = 0; i < 5; i++)
		{
			shopListener.packagePrices[i] = Label("Price" + i, shop);
			shopListener.packageAmount[i] = Label("Amount" + i, shop);
		}

		menus.loading = Panel("Loading", all);
		menus.loading.AddComponent<LoadingScene>();
		Label("Text", menus.loading, "Loading...");

		ConfirmMessage confirm = Panel("Confirm", all).AddComponent<ConfirmMessage>();
		confirm.messageLbl = Label("Message", confirm.gameObject);
		confirm.message = "Unlock episode 2?";
		// Yes on the confirm panel sends confirmed to this object.
		confirm.caller = episodes;
		PopupMessage popup = Panel("Popup", all).AddComponent<PopupMessage>();
		popup.messageLbl = Label("Message", popup.gameObject);
		popup.message = "Not enough coins";
		all.SetActive(true);
	}

	/// <summary>
	/// Runs from LevelLoaded at the end of the frame that finishes a GamePlay load, after that
	/// frame's scripts have run, so these scripts get Start only on the next frame.
	/// </summary>
	static void GamePlay()
	{
		// The level's clock is not among these scripts: the level is laid out with 30 seconds left.
		UserData.remainingTimeForLevel = 30;
		Make("HUD", null).AddComponent<GameplayUIListener>();

		GameObject pause = Panel("PauseMenu", null);
		PauseMenuData pauseData = pause.AddComponent<PauseMenuData>();
		pause.AddComponent<PauseMenuListener>();
		pauseData.ButtonsControl = Sprite("ButtonsControl", pause);
		pauseData.SteeringControl = Sprite("SteeringControl", pause);
		pauseData.Tilt_Control = Sprite("TiltControl", pause);
		pauseData.SoundON = Sprite("SoundON", pause).gameObject;
		pauseData.SoundOFF = Sprite("SoundOFF", pause).gameObject;

		GameObject fail = Panel("LevelFail", null);
		LevelFailData failData = fail.AddComponent<LevelFailData>();
		fail.AddComponent<LevelFailListener>();
		failData.levelBonusLbl = Label("LevelBonus", fail);
		failData.timeBonusLbl = Label("TimeBonus", fail);
		failData.totalLbl = Label("Total", fail);

		GameObject fade = Make("Fade", null);
		SpriteRenderer overlay = fade.AddComponent<SpriteRenderer>();
		fade.AddComponent<Fade>().fadeOutTexture = overlay;
		Make("Glow", null).AddComponent<FadeMaterial>().mat = new Material { color = new Color(1, 0.5f, 0, 1) };
		Make("Destroyer", null).AddComponent<Destoyer>();
	}

	public static string Path(Transform transform)
	{
		// Joins the names from the root down with slashes, for example AllMenus/LevelMenu/Coins
		// for the level menu's coin label.
		return transform.parent == null ? transform.name : Path(transform.parent) + "/" + transform.name;
	}

	// By name, or by the end of its path ("LevelMenu/Coins").
	public static GameObject Find(string name)
	{
		// Objects are searched in creation order, hidden ones included, so a bare Coins finds the
		// episode menu's label first; the added slash keeps Menu/Coins from matching
		// LevelMenu/Coins.
		return Engine.Objects.FirstOrDefault(o => o.name == name || Path(o.transform).EndsWith("/" + name));
	}

	// One tap, "<object> <method> [argument]", then one second of frames; false when it can't be used.
	public static bool Tap(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject target = words.Length < 2 ? null : Find(words[0]);
		if (target == null)
			return false;
		// At most the third word is passed, as a string, and the receiver is picked by name and
		// parameter count, so "Shop PurchaseCoins 3" calls a one-argument PurchaseCoins with "3";
		// later words are ignored.
		target.SendMessage(words[1], words.Skip(2).Take(1).ToArray<object>());
		Seconds(1);
		return true;
	}

	public static void Seconds(int seconds)
	{
		// Four quarter-second frames per second; deltaTime is scaled by Time.timeScale, so while
		// the scale is 0 no time passes for Update or coroutines.
		for (int i = 0; i < 4 * seconds; i++)
			Engine.Frame(0.25f);
	}
}
