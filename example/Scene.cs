// The host's part that Unity plays: the game scene, made in code the way Unity would load it. Its
// objects are made inside an inactive root, their fields set, then the root is activated, which
// wakes them all. The art is missing: clips are blank placeholders that have only a length.
using UnityEngine;

public class Scene
{
	/// <summary>
	/// Handles that the example and the tests reach directly; mine stays null unless the chosen
	/// level is a mine level.
	/// </summary>
	public GameObject player, gun, fireBtn, tutorial, equipButton, mine;
	GameObject root = new GameObject("Scene");

	// Loads the scene for a level (1-based), in custom mode where waves are given.
	public Scene(int level, int[] waves = null, bool alternativeTutorial = false)
	{
		root.SetActive(false);
		// These statics are set before any object exists; waves alone decides the mode, so any
		// array, even an empty one, gives Custom mode.
		UIMenuBase.CurrentSelectLevel = level;
		Data.MoShi = waves == null ? Data.Mode.Normal : Data.Mode.Custom;

		UIMenuBase menu = Make("UIMenuBase", root).AddComponent<UIMenuBase>();
		// Levels 1 to 3 hold 3, 5 and 4 enemies; only level 3 is a mine level, which is what
		// places the mine further down.
		menu.gameLevelDates = new GameLevelData[] { Level(3, false), Level(5, false), Level(4, true) };
		menu.challangeModel = new ChallangeModel();
		// Null in normal mode, the waves array as given in custom mode.
		menu.challangeModel.EveryWaveEnemyNums = waves;

		UIMapSelect map = Make("UIMapSelect", root).AddComponent<UIMapSelect>();
		// The map panel and the GameBegin box start hidden; the tutorial is handed their buttons
		// below.
		map.MapUI = Make("MapUI", map.gameObject, false);
		GameObject selectMode = Button("SelectMode", map.MapUI);
		Make("tileLabel", selectMode).AddComponent<UISprite>();
		GameObject selectLevelBox = Make("SelectLevelBox", map.MapUI);
		selectLevelBox.AddComponent<UISprite>();
		GameObject selectLevel = Button("SelectLevel", map.MapUI);
		Make("Num", selectLevel).AddComponent<UILabel>();
		GameObject gameStart = Button("GameStart", map.MapUI);
		Make("label", gameStart).AddComponent<UILabel>();
		GameObject gameBegin = Make("GameBegin", root, false);
		Button("okBtn", gameBegin).AddComponent<UILabel>();

		UIGameIn gameIn = Make("UIGameIn", root).AddComponent<UIGameIn>();
		gameIn.GameInUI = Make("GameInUI", gameIn.gameObject, false);
		gameIn.SimpleTutorial = Make("SimpleTutorial", gameIn.gameObject, false);
		gameIn.MineDesmantle = Make("MineDesmantle", gameIn.gameObject, false);
		gameIn.MineDesmantle.AddComponent<UISlider>();
		gameIn.BloodSlider = Make("BloodSlider", gameIn.GameInUI).AddComponent<UISlider>();
		gameIn.KillLabel = Make("KillLabel", gameIn.GameInUI).AddComponent<UILabel>();
		gameIn.MsgLabel = Make("MsgLabel", gameIn.GameInUI).AddComponent<UILabel>();
		GameObject controls = Make("Controls", gameIn.GameInUI);
		GameObject changeGun = Button("ChangeGun", controls);
		Make("Icon", changeGun).AddComponent<UISprite>();
		GameObject slightBtn = Button("SlightBtn", controls);
		fireBtn = Button("FireBtn", controls);
		fireBtn.AddComponent<FireBtnEvent>();
		GameObject bloodBtn = Button("BloodBtn", controls);
		Make("MedicalCount", bloodBtn).AddComponent<UILabel>();
		GameObject grenadeBtn = Button("GrenadeBtn", controls);
		Make("GenageCount", grenadeBtn).AddComponent<UILabel>();
		grenadeBtn.AddComponent<BoxCollider>();
		GameObject reloadBtn = Button("ReloadBtn", controls);

		UIGameOver gameOver = Make("UIGameOver", root).AddComponent<UIGameOver>();
		gameOver.GameOverUI = Make("GameOverUI", gameOver.gameObject, false);
		gameOver.ResultLabel = Make("ResultLabel", gameOver.GameOverUI).AddComponent<UILabel>();

		tutorial = Make("Tutorial", root);
		// dynamic lets the same field assignments below go to either tutorial class, whose fields
		// share their names; a name the chosen class lacks would fail only at run time, not at
		// compile time.
		dynamic manager = alternativeTutorial ? (MonoBehaviour)tutorial.AddComponent<TutorialManager1>() : tutorial.AddComponent<TutorialManager>();
		// Sixteen overlays, all starting hidden, handed to the tutorial as its Tutorials array.
		GameObject[] overlays = new GameObject[16];
		for (int i = 0; i < overlays.Length; i++)
			overlays[i] = Make("Tutorial" + i, tutorial, false);
		manager.Tutorials = overlays;
		manager.SelectMode = selectMode;
		manager.SelectLevelBox = selectLevelBox;
		manager.SelectLevel = selectLevel;
		manager.GameStart = gameStart;
		manager.GameBegin = gameBegin;
		manager.ChangeGun = changeGun;
		manager.SlightBtn = slightBtn;
		manager.FireBtn = fireBtn;
		manager.BloodBtn = bloodBtn;
		manager.GrenadeBtn = grenadeBtn;
		manager.ReloadBtn = reloadBtn;
		manager.BackGround = Make("BackGround", gameIn.GameInUI).AddComponent<UISprite>();
		manager.ForeGround = Make("ForeGround", gameIn.GameInUI).AddComponent<UISprite>();
		manager.BloodValue = Make("BloodValue", gameIn.GameInUI).AddComponent<UILabel>();

		player = Make("Player", root);
		player.tag = "Player";
		Player playerScript = player.AddComponent<Player>();
		playerScript.InsertshellClip = Sound("insertshell");
		playerScript.BoltpullClip = Sound("boltpull");
		player.AddComponent<BoxCollider>();
		gun = Make("Gun", player);
		Animation animation = gun.AddComponent<Animation>();
		// Each clip lasts 0.4 s, so after a Play at speed 1 the stub's Animation reports the gun
		// busy for 0.4 s.
		foreach (string clip in new string[] { "idle", "reload", "draw", "deploy", "shoot1", "shootfast", "shoot_empty", "pullpin", "throw", "start_reload", "insert" })
			animation.AddClip(new AnimationClip { name = clip, length = 0.4f }, clip);
		animation.clip = animation["idle"].clip;
		gun.AddComponent<GunAnimation>();

		InvDatabase database = Make("InvDatabase", root).AddComponent<InvDatabase>();
		database.items.Add(new InvBaseItem { id = 0, name = "Helmet", minItemLevel = 1, maxItemLevel = 10 });
		database.items.Add(new InvBaseItem { id = 1, name = "Vest", minItemLevel = 5, maxItemLevel = 20 });
		database.items.Add(new InvBaseItem { id = 2, name = "Boots", minItemLevel = 10, maxItemLevel = 30 });
		player.AddComponent<InvEquipment>();
		// Items 0 and 1 are the Helmet and the Vest from the database above; the equip tests
		// expect exactly these two.
		player.AddComponent<EquipItems>().itemIDs = new int[] { 0, 1 };
		equipButton = Make("EquipButton", root);
		equipButton.AddComponent<EquipRandomItem>().equipment = player.GetComponent<InvEquipment>();

		// Left inactive so the template never wakes, never runs Start or Update, and is skipped by
		// tag searches for Gangsters; it serves only as EnemyManager's EnemyPrefab.
		GameObject gangster = Make("Gangster", root, false);
		gangster.tag = "Gangsters";
		gangster.AddComponent<Enemy>();
		EnemySoundController sound = gangster.AddComponent<EnemySoundController>();
		sound.Ak47Shoot = Sound("ak47_shoot");
		sound.Ak47clipin = Sound("ak47_clipin");
		sound.M4a1Shoot = Sound("m4a1_shoot");
		sound.M4a1clipin = Sound("m4a1_clipin");
		sound.M4a1clipout = Sound("m4a1_clipout");
		Make("EnemyManager", root).AddComponent<EnemyManager>().EnemyPrefab = gangster;
		// Four spawn points at x = i * 10 - 15, that is -15, -5, 5 and 15, all at z 20.
		for (int i = 0; i < 4; i++)
			Make("GangstersPoint", root, true, new Vector3(i * 10 - 15, 0, 20)).tag = "GangstersPoint";
		// Five tutorial points at x = -8, -4, 0, 4 and 8, all at z 10.
		for (int i = 0; i < 5; i++)
			Make("TutorialPoint", root, true, new Vector3(i * 4 - 8, 0, 10)).tag = "TutorialPoint";

		// level - 1 maps the 1-based level onto the array, so level 3 gets the mine; a level
		// outside 1 to 3 throws IndexOutOfRangeException here.
		if (menu.gameLevelDates[level - 1].MineLevel)
		{
			mine = Make("Mine", root, true, new Vector3(-5, 0, 18));
			MineManager mineManager = mine.AddComponent<MineManager>();
			mineManager.CountDown = 30;
			mineManager.TimeForDismantle = 4;
			// The fire object starts hidden and hangs under the root, not under the mine.
			mineManager.Fire = Make("Fire", root, false);
		}
		root.SetActive(true);
	}

	/// <summary>
	/// The parent is set before SetActive, so under the still-inactive root nothing wakes yet even
	/// when active is true; without a position the object sits at the origin.
	/// </summary>
	GameObject Make(string name, GameObject parent, bool active = true, Vector3 position = new Vector3())
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.position = position;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// A clickable widget: an object with a sprite and a UIButton, active under its parent.
	/// </summary>
	GameObject Button(string name, GameObject parent)
	{
		GameObject button = Make(name, parent);
		button.AddComponent<UISprite>();
		button.AddComponent<UIButton>();
		return button;
	}

	/// <summary>
	/// Each level's data is a component on its own object under the root, so it wakes with the
	/// rest.
	/// </summary>
	GameLevelData Level(int enemyNums, bool mineLevel)
	{
		GameLevelData level = Make("Level", root).AddComponent<GameLevelData>();
		level.EnemyNums = enemyNums;
		level.MineLevel = mineLevel;
		return level;
	}

	/// <summary>
	/// A blank clip of 0.3 s; a stub AudioSource playing it reports isPlaying for 0.3 s after Play.
	/// </summary>
	static AudioClip Sound(string name)
	{
		return new AudioClip { name = name, length = 0.3f };
	}
}
