/*
 * Each scene is a method that builds its objects and wires their components and button listeners,
 * and Register hands those methods to Engine under the names a load uses, along with the shared
 * prefabs. Register has to run before any scene loads, since it fills controllers, enemyBar and
 * zombies, which Level and SkinsWindow read while building. The small builders Obj, Sprite, Label,
 * Btn and Box stack on one another, and Common adds the camera and AudioManager that every scene
 * starts with. Level alone varies with its number, choosing the wave, the boss and the tutorials
 * from n.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene and the Resources prefabs in code, as Unity would load them from the scene and
/// prefab files this repository doesn't hold. Screen 1280x720 is 25.6 x 14.4 world units, centre 0,0.
/// Objects carry the names, tags, layers and children the scripts look up; art is a blank placeholder.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Order matters: the Player gets controllers[0], SelectSkin's five buttons and
	/// ManageAnimatorSkins follow this order, and each button is named from its entry without
	/// "Animator", e.g. "SkinStreetBtn".
	/// </summary>
	static readonly string[] Skins = { "DefaultAnimator", "FacebookAnimator", "StreetAnimator", "LolaldinhoAnimator", "BulkkAnimator" };
	/// <summary>
	/// Also serves as Register's once-only flag: it stays null until the first call.
	/// </summary>
	static RuntimeAnimatorController[] controllers;
	static GameObject enemyBar;
	/// <summary>
	/// Prefabs of kinds 1, 2, 3 and 5 at indexes 0 to 3; Level picks from them by index.
	/// </summary>
	static GameObject[] zombies;

	/// <summary>Registers the scenes in build order and the prefabs; once.</summary>
	public static void Register()
	{
		if (controllers != null)
			return;
		controllers = Skins.Select(n => new RuntimeAnimatorController { name = n }).ToArray();
		// Each clip is registered under "Sons/" plus its own name, the path a Resources load asks
		// for.
		foreach (string sound in "ApitoComecarJogo BigWinRoda BombExplosion ChutoBoneco HitBola Lose MusicaComeco Win Zombie ZombieCrunchAtaque ZombieHorde BolaFogoAcesa MusicaDentroJogo IceBallGenerate Tornado BossEntrance BonecoProjectado BombThrow IceBallBreak".Split(' '))
			Engine.RegisterResource("Sons/" + sound, new AudioClip { name = sound });
		// Only the normal ball gets the Fire and Ice children, and the tornado ball is tagged
		// BallTornado instead of Ball.
		Engine.RegisterResource("Skins/Ball/Ball_Normal", Engine.Asset(() => Ball("Ball_Normal", "Ball", true)));
		Engine.RegisterResource("Skins/Ball/Ball_NormalTornado", Engine.Asset(() => Ball("Ball_NormalTornado", "BallTornado", false)));
		Engine.RegisterResource("Boss1Bomb", Engine.Asset(Bomb));
		enemyBar = Engine.Asset(() => {
			GameObject bar = Obj("enemybar");
			bar.AddComponent<EnergyBar>();
			bar.AddComponent<EnergyBarToolkit.EnergyBarFollowObject>();
			return bar;
		});
		zombies = new[] { 1, 2, 3, 5 }.Select(kind => Engine.Asset(() => Zombie(kind))).ToArray();

		Engine.RegisterScene("demo", Demo);
		for (int i = 1; i <= 30; i++) {
			// A C# for loop has one variable for the whole loop, so each lambda captures its own
			// copy n; capturing i would build level 31 for every name, the value i holds once the
			// loop ends.
			int n = i;
			Engine.RegisterScene(n.ToString(), () => Level(n));
		}
		// Level(0) gives six zombies, no boss and no start menu.
		Engine.RegisterScene("mission", () => Level(0));
		Engine.RegisterScene("Map", Map);
		Engine.RegisterScene("HeadTraining", HeadTraining);
		Engine.RegisterScene("LoggedInScene", LoggedInScene);
		Engine.RegisterScene("tweens", Tweens);
	}

	/// <summary>
	/// With a parent, x and y are local to it, because SetParent keeps the local values and
	/// localPosition is set afterwards. An inactive object is skipped by Play.Show and by
	/// GameObject.Find, so Play.Click can't reach a button under it.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Alpha 0 makes the sprite see-through while it stays enabled, so Play.Show still lists its
	/// place.
	/// </summary>
	static GameObject Sprite(string name, float x = 0, float y = 0, GameObject parent = null, float alpha = 1)
	{
		GameObject go = Obj(name, x, y, parent);
		go.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
		return go;
	}

	static Text Label(string name, string text, GameObject parent = null, bool active = true)
	{
		Text label = Obj(name, 0, 0, parent, active).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// The listener is the only wiring: Play.Click finds the button by name and invokes onClick.
	/// </summary>
	static Button Btn(string name, UnityAction onClick, GameObject parent = null)
	{
		Button button = Obj(name, 0, 0, parent).AddComponent<Button>();
		button.onClick.AddListener(onClick);
		return button;
	}

	static GameObject Box(GameObject go, float width, float height)
	{
		go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return go;
	}

	static AudioManager Common()
	{
		// orthographicSize is half the view height, so 7.2 gives the 14.4 units of the 720-pixel
		// screen; z -10 keeps the camera in front of the sprites at z 0.
		GameObject cam = Obj("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>().orthographicSize = 7.2f;
		GameObject audio = Obj("AudioManager");
		audio.AddComponent<AudioSource>();
		AudioManager manager = audio.AddComponent<AudioManager>();
		// The manager's own AudioSource sits on its object, and AudioBGM gets a second one on the
		// child BGM.
		manager.AudioBGM = Obj("BGM", 0, 0, audio).AddComponent<AudioSource>();
		return manager;
	}

	static GameObject Ball(string name, string tag, bool withPowers)
	{
		GameObject ball = Sprite(name);
		ball.tag = tag;
		ball.layer = 10;
		CircleCollider2D collider = ball.AddComponent<CircleCollider2D>();
		collider.radius = 0.3f;
		collider.bounciness = 0.7f;
		ball.AddComponent<Rigidbody2D>();
		if (withPowers) {
			Obj("Fire", 0, 0, ball, false);
			Obj("Ice", 0, 0, ball, false);
		}
		return ball;
	}

	static GameObject Bomb()
	{
		GameObject bomb = Sprite("Boss1Bomb");
		bomb.tag = "BossBomb";
		bomb.layer = 14;
		bomb.AddComponent<CircleCollider2D>().radius = 0.4f;
		// With gravityScale 0 the bomb doesn't fall; it moves only by the forces and velocity set
		// on it.
		bomb.AddComponent<Rigidbody2D>().gravityScale = 0;
		bomb.AddComponent<ManageBossBomb>();
		return bomb;
	}

	// Children 0 to 2 are body parts, 3 the fire effect; the armour that flies off comes last, so
	// child 3 stays where the scripts read it.
	static GameObject Zombie(int kind)
	{
		GameObject zombie = Sprite("Zombie" + kind);
		zombie.tag = "enemy";
		zombie.layer = 8;
		zombie.AddComponent<Animator>();
		Box(zombie, 1, 2);
		zombie.AddComponent<Rigidbody2D>().drag = 2;
		GameObject shield = Sprite("Shield", 0, 0, zombie);
		Obj("Body", 0, 0, zombie);
		Obj("Head", 0, 1, zombie);
		Obj("OnFire", 0, 0, zombie, false);
		// All kinds share the same four children first, but only kinds 2 and 3 are handed the
		// Shield sprite and armour pieces.
		if (kind == 1)
			zombie.AddComponent<ManageZombie1>().speed = 2;
		if (kind == 2) {
			ManageZombie2 z = zombie.AddComponent<ManageZombie2>();
			z.speed = 2;
			z.shield = shield.GetComponent<SpriteRenderer>();
			z.capacete = Armour("Capacete", zombie);
		}
		if (kind == 3) {
			ManageZombie3 z = zombie.AddComponent<ManageZombie3>();
			z.speed = 2;
			z.shield = shield.GetComponent<SpriteRenderer>();
			z.joelheira = Armour("Joelheira", zombie);
			z.ombreira = Armour("Ombreira", zombie);
		}
		if (kind == 5) {
			ManageZombie5 z = zombie.AddComponent<ManageZombie5>();
			z.speed = 2;
			z.InvisibleTime = 1.5f;
		}
		return zombie;
	}

	/// <summary>
	/// Armour starts inactive at head height, on its own layer and with its own Rigidbody2D.
	/// </summary>
	static GameObject Armour(string name, GameObject zombie)
	{
		GameObject armour = Sprite(name, 0, 1, zombie);
		armour.layer = 13;
		armour.AddComponent<Rigidbody2D>();
		armour.AddComponent<ManageEnemy2Capacete>();
		armour.SetActive(false);
		return armour;
	}

	/// <summary>
	/// The level buttons are children of the inactive PlayDialog, so they can't be clicked until
	/// something activates it.
	/// </summary>
	static void Demo()
	{
		AudioManager audio = Common();
		ServiceInit service = Obj("ServiceInit").AddComponent<ServiceInit>();
		service.DialogImage = Obj("PlayDialog", 0, 0, null, false);
		service.DialogDebug = Obj("DebugDialog", 0, 0, null, false);
		service.GUpdate = Obj("GUpdate", 0, 0, null, false);
		// AWSManager.HideLoading finds this object by its name.
		Obj("Loading").AddComponent<Image>().enabled = false;
		Btn("PlayBtn", service.Play);
		Btn("FBBtn", service.FBLogin);
		Btn("FBLogoutBtn", service.FBLogOut);
		LevelManager levels = service.DialogImage.AddComponent<LevelManager>();
		Btn("MapBtn", levels.ChangeToMap, service.DialogImage);
		Btn("Level1Btn", levels.ChangeToGame, service.DialogImage);
		Btn("HeadTrainingBtn", levels.ChangeToTreino, service.DialogImage);
		Btn("ExitBtn", Obj("Quit").AddComponent<ButtonQuit>().ExitButton);
		Btn("MusicBtn", audio.ManageMusic);
		Btn("SoundBtn", audio.ManageSound);
		Btn("VolumeOffBtn", audio.VolumeOff);
	}

	static void Map()
	{
		Common();
		Obj("SwipeManager").AddComponent<SwipeManager>();
		Sprite("CircularMap", 0, -10).AddComponent<ManageCircularMap>();
		Obj("Progress").AddComponent<ProgressAux>();
		LevelManager levels = Obj("LevelManager").AddComponent<LevelManager>();
		Btn("Level1Btn", levels.ChangeToGame);
		Btn("HeadTrainingBtn", levels.ChangeToTreino);
		// ServiceInit is built here only for its FBLogin listener.
		Btn("FBLoginBtn", Obj("ServiceInit").AddComponent<ServiceInit>().FBLogin);
		Obj("Loading").AddComponent<Image>().enabled = false;
	}

	static void HeadTraining()
	{
		Common();
		GameObject ball = Sprite("ball", 0, 4);
		CircleCollider2D collider = ball.AddComponent<CircleCollider2D>();
		collider.radius = 0.3f;
		collider.bounciness = 0.5f;
		ball.AddComponent<Rigidbody2D>();
		ball.AddComponent<ballControll>();
		// The score is a TextMesh rather than a UI Text; Play.Show reads either one.
		Obj("score", 0, 5).AddComponent<TextMesh>().text = "Score 0";
		Obj("bar", 0, 6).AddComponent<EnergyBar>().valueMax = 10;
		Box(Obj("floor", 0, -5.6f), 40, 2).AddComponent<floorController>();
		Box(Sprite("player", 0, -3.6f), 1, 2).AddComponent<Control>();
		Obj("PlayerAbilities").AddComponent<PlayerAbilitiesManager>();
	}

	static void LoggedInScene()
	{
		Common();
		loggedIn screen = Obj("LoggedIn").AddComponent<loggedIn>();
		foreach (string label in "fbName fbId fbEmail fbApplink fbPermissions fbLeaderCount fbScore awsShares awsInvites awsCoins awsScore awsInvitesDayCount awsSharesDayCount awsInvitesDate awsSharesDate awsProgress awsPlayCount".Split(' '))
			Label(label, "");
		Obj("fbAvatar").AddComponent<Image>();
		Obj("ConsumablesToBuyScrollContain");
		GameObject consumable = Obj("ConsumablesToBuyScoreEntry");
		Label("ConsumableName", "", consumable);
		Label("ConsumableCoast", "", consumable);
		Obj("ConsumablePic", 0, 0, consumable).AddComponent<Image>();
		Obj("FriendsScrollContain");
		GameObject friend = Obj("FriendsScoreEntry");
		friend.AddComponent<Button>();
		Label("FriendName", "", friend);
		Label("FriendID", "", friend);
		Btn("SetScoreBtn", screen.SetScore);
		Btn("ShareBtn", screen.share);
		Btn("InviteBtn", screen.invite);
		Btn("SyncBtn", screen.Sync);
		Btn("FriendsBtn", screen.listFriends);
		// Back loads the title scene, which is registered as "demo".
		Btn("BackBtn", () => screen.GoToScene("demo"));
	}

	static void Tweens()
	{
		Common();
		Basics basics = Obj("Basics").AddComponent<Basics>();
		basics.cubeA = Sprite("CubeA", -3, 0).transform;
		basics.cubeB = Sprite("CubeB", 3, 0).transform;
		Obj("Sequences").AddComponent<Sequences>().target = Sprite("Target", 0, -3).transform;
		Obj("LeanTester").AddComponent<LeanTester>();
	}

	/// <summary>A level (1 to 30) or, for 0, the mission.</summary>
	static void Level(int n)
	{
		Common();
		GameObject canvas = Obj("Canvas");
		// The floor's top is at -4.6 (centre -5.6, height 2), one unit under the player's -3.6.
		Box(Obj("Floor", 0, -5.6f), 40, 2);
		// The walls keep the ball in play; zombies (layer 8) ignore layer 9 and walk through them.
		GameObject wallLeft = Box(Obj("WallLeft", -13.3f, 0), 1, 30), wallRight = Box(Obj("WallRight", 13.3f, 0), 1, 30);
		// At width 1 and x ±13.3, the walls' inner faces sit at ±12.8, the left and right edges of
		// the view, and height 30 is more than twice the 14.4-unit screen.
		wallLeft.layer = wallRight.layer = 9;
		wallRight.AddComponent<ManageWallRIght>();
		Obj("ServiceInit").AddComponent<ServiceInit>();
		Obj("Loading").AddComponent<Image>().enabled = false;
		Label("LevelStartText", n == 0 ? "Mission" : "Level " + n);

		// The menu's info panel is in view, the in-game one waits above it.
		InitScript init = Obj("InitScript").AddComponent<InitScript>();
		init.InfosMenu = Obj("InfosMenu", 0, 6);
		// 6 + 14.4 = 20.4, one screen height above InfosMenu, so the in-game panel starts out of
		// view.
		init.InfosGame = Obj("InfosGame", 0, 6 + 14.4f);
		init.InfosPowerUps = Obj("InfosPowerUps", 0, 0, init.InfosGame);
		EnergyBar hp = Obj("PlayerHP", 0, 0, init.InfosGame).AddComponent<EnergyBar>();
		hp.valueMax = hp.valueCurrent = 100;
		ManagePowerUpsBall powers = init.InfosPowerUps.AddComponent<ManagePowerUpsBall>();
		Btn("FireBallBtn", powers.UnLockFireBall, init.InfosPowerUps);
		Btn("IceBallBtn", powers.UnLockIceBall, init.InfosPowerUps);
		Btn("TornadoBtn", powers.UseTornado, init.InfosPowerUps);

		// The player starts at alpha 0 at y -3.6, the same spot as StaticPlayer; DetectLeft and
		// DetectRight sit 1.2 to each side and 0.7 lower.
		GameObject player = Sprite("Player", 0, -3.6f, null, 0);
		player.AddComponent<Animator>().runtimeAnimatorController = controllers[0];
		Obj("PlayerShadow", 0, 0, player);
		Obj("TornadoEffect", 0, 0, player, false);
		PlayerManager pm = player.AddComponent<PlayerManager>();
		GameObject detectLeft = Sprite("DetectLeft", -1.2f, -4.3f), detectRight = Sprite("DetectRight", 1.2f, -4.3f);
		pm.detectLeft = detectLeft.transform;
		pm.detectRight = detectRight.transform;
		pm.staticPlayer = Obj("StaticPlayer", 0, -3.6f).transform;
		pm.playerHp = hp;
		pm.MissTxt = Label("MissTxt", "Miss", null, false).gameObject;
		// The revive window is shown by its Animator's ShowSkins, off until a revive is offered.
		GameObject revive = Obj("ReviveWindow");
		revive.AddComponent<Animator>().SetBool("ShowSkins", false);
		// Play.Reachable reads ShowSkins from a button's parent Animator, so WatchVideoBtn and
		// NoThanksBtn count as out of reach while it is false.
		Btn("WatchVideoBtn", pm.ShowVideoHp, revive);
		Btn("NoThanksBtn", pm.RemoveShowRevive, revive);

		// EndGame starts inactive, so Restart, Next and Exit can't be clicked before the end
		// window is shown.
		GameObject end = Obj("EndGame", 0, 0, null, false);
		Obj("EndPanel", 0, 0, end);
		Label("EndTitle", "", end);
		Label("EndCoins", "", end);
		ManageEndgameWindow window = end.AddComponent<ManageEndgameWindow>();
		window.shadow = Obj("Shadow", 0, 0, null, false);
		Btn("RestartBtn", window.RestartButton, end);
		Btn("NextBtn", window.NextButton, end);
		Btn("ExitBtn", window.ExitButton, end);

		GameManager gm = Obj("GameManager").AddComponent<GameManager>();
		// GameManager is built disabled and is handed to StartGame through start.gm.
		gm.enabled = false;
		gm.spawnLeft = Obj("SpawnLeft", -12, -3.6f).transform;
		gm.spawnRight = Obj("SpawnRight", 12, -3.6f).transform;
		gm.ProgressBar = Obj("ProgressBar", 0, 1, init.InfosGame).AddComponent<EnergyBar>();
		gm.Enemybar = enemyBar;
		gm.canvas = canvas;
		gm.endgame = end;
		// Read by index, the mission's kinds are 1, 1, 2, 2, 3, 3, 5, 5.
		gm.enemyMission = new[] { 0, 0, 1, 1, 2, 2, 3, 3 }.Select(k => zombies[k]).ToArray();
		// Kinds 2, 3 and 5 come in from levels 4, 7 and 12; the wave grows and speeds up with the level.
		int count = 6 + n / 2;
		// The tests run from the newest kind down, and the first that holds wins. At level 12,
		// index 4 is kind 5 (4 % 5 == 4), index 2 is kind 2 and index 0 is kind 1. Index 11 fits
		// both the kind 3 rule (11 % 4 == 3) and the kind 2 rule (11 % 3 == 2), and it becomes
		// kind 3.
		gm.enemy = Enumerable.Range(0, count).Select(i => zombies[n >= 12 && i % 5 == 4 ? 3 : n >= 7 && i % 4 == 3 ? 2 : n >= 4 && i % 3 == 2 ? 1 : 0]).ToArray();
		// Odd indexes are true and even ones false, so the sides alternate, starting with false
		// for the first zombie.
		gm.side = Enumerable.Range(0, count).Select(i => i % 2 == 1).ToArray();
		// Every gap is the same within a level: 2.95 at level 1, 2.5 at level 10, 1.5 at level 30
		// and 3 for the mission.
		gm.timetowait = Enumerable.Repeat(3f - n * 0.05f, count).ToArray();

		// The mission starts at once, with no start menu.
		GameObject menu = Obj("Menu", 0, 0, null, n > 0);
		StartGame start = Obj("StartGame").AddComponent<StartGame>();
		start.anim = menu.AddComponent<Animator>();
		start.gm = gm;
		start.player = player;
		// The fans and both ball indicators start at alpha 0, like the player.
		start.adeptos = Sprite("Fans", 0, 3, null, 0);
		start.ballindicator1 = Sprite("BallIndicatorLeft", -1.2f, -5, null, 0);
		start.ballindicator2 = Sprite("BallIndicatorRight", 1.2f, -5, null, 0);
		start.facebookmsg = Obj("RateUs", 0, 0, null, false);
		Btn("LeaveMenuBtn", start.LeaveMenu, menu);

		SkinsWindow();

		// Levels 10, 20 and 30 have the boss; for the mission 0 % 10 is 0, but n > 0 fails.
		if (n > 0 && n % 10 == 0) {
			gm.HasABoss = true;
			// The boss starts at x 15, outside the 12.8 half-width of the view, invisible and with
			// its Animator disabled.
			GameObject boss = Sprite("Boss", 15, -3, null, 0);
			boss.AddComponent<Animator>().enabled = false;
			Obj("BossBombHand", 0, 1, boss, false);
			ManageZombie4 z4 = boss.AddComponent<ManageZombie4>();
			z4.player = player;
			z4.staticplayer = pm.staticPlayer.gameObject;
			z4.detectleft = detectLeft;
			z4.detectright = detectRight;
			z4.bombforce = 300;
			z4.HP = 3;
		}
		if (n == 1) {
			// Only levels 1 and 2 build tutorials; Tutorial1 starts inactive while Tutorial2
			// starts active.
			start.tut = Obj("Tutorial1", 0, 0, null, false);
			start.tut.AddComponent<Animator>();
			Btn("Tutorial1ResumeBtn", start.tut.AddComponent<ManageTutorial1>().ResumeGame, start.tut);
			Obj("DetectBallTutorial", -20, 0).AddComponent<detectballtutorial>();
		}
		if (n == 2) {
			start.tut2 = Obj("Tutorial2");
			start.tut2.AddComponent<Animator>();
			Btn("Tutorial2ResumeBtn", start.tut2.AddComponent<ManageTutorial2>().ResumeGame, start.tut2);
			ManageTutorialPowerUps tuts = Obj("PowerUpTutorials").AddComponent<ManageTutorialPowerUps>();
			tuts.tut2 = Obj("PowerUpTutorial2", 0, 0, tuts.gameObject, false);
			tuts.tut3 = Obj("PowerUpTutorial3", 0, 0, tuts.gameObject, false);
			tuts.tut4 = Obj("PowerUpTutorial4", 0, 0, tuts.gameObject, false);
			// Each power-up tutorial gets its own close button named after it, e.g.
			// "PowerUpTutorial2CloseBtn", and all of them call the same CloseTut.
			foreach (GameObject tut in new[] { tuts.tut2, tuts.tut3, tuts.tut4 })
				Btn(tut.name + "CloseBtn", tuts.CloseTut, tut);
		}
	}

	// The window of skins, the ball shop and the old player shop that opens on entering a level.
	static void SkinsWindow()
	{
		GameObject window = Obj("SkinsWindow");
		SkinsEnter enter = Obj("SkinsEnter").AddComponent<SkinsEnter>();
		enter.SkinsJanela = window;
		// No ShowSkins is set on this Animator here, unlike the revive window's, so Play.Reachable
		// lets the window's buttons through.
		enter.anim = window.AddComponent<Animator>();
		enter.Background = Obj("SkinsBackground");
		enter.LifesWindow = Obj("LifesWindow", 0, 0, null, false);
		Btn("LeaveSkinsBtn", enter.LeaveSkins, window);
		Label("Coins", "", window).gameObject.AddComponent<CoinsCounter>();

		SkinsChoose tabs = window.AddComponent<SkinsChoose>();
		tabs.BallsList = Obj("BallsList", 0, 0, window);
		// Only the balls tab starts active, so the five skin buttons in CharacterList are out of
		// Play.Click's reach until that list is activated.
		tabs.StadiumList = Obj("StadiumList", 0, 0, window, false);
		tabs.CharacterList = Obj("CharacterList", 0, 0, window, false);
		Btn("BallsTab", tabs.BallChoose, window);
		Btn("StadiumTab", tabs.StadiumChoose, window);
		Btn("CharacterTab", tabs.CharacterChoose, window);

		BuySKinBall1 shop = tabs.BallsList.AddComponent<BuySKinBall1>();
		// buys and items pair by index, so entry i's buy button calls buys[i]; for example,
		// "BuyIceBallBtn" calls BuyBallIce.
		UnityAction[] buys = { shop.BuyBallFire, shop.BuyBallIce, shop.BuyDinamite, shop.BuyTornado };
		string[] items = { "FireBall", "IceBall", "Dinamite", "Tornado" };
		for (int i = 0; i < items.Length; i++) {
			GameObject item = Obj(items[i], 0, 0, tabs.BallsList);
			item.AddComponent<BallsCounter>().ballsTxt = Label(items[i] + "Count", "", item);
			Btn("Buy" + items[i] + "Btn", buys[i], item);
		}

		// SelectSkin sits outside the tabs so that its Start applies the saved skin at once.
		GameObject selector = Obj("SkinSelector");
		selector.AddComponent<Animator>();
		Obj("SkinSelectorPanel", 0, 0, selector, false);
		SelectSkin select = selector.AddComponent<SelectSkin>();
		UnityAction[] picks = { select.SelectSkin1, select.SelectSkin2, select.SelectSkin3, select.SelectSkin4, select.SelectSkin5 };
		// Btn1 to Btn5 take these in Skins order, so Btn1 is SkinDefaultBtn and Btn5 is
		// SkinBulkkBtn.
		Button[] buttons = Enumerable.Range(0, 5).Select(i => Btn("Skin" + Skins[i].Replace("Animator", "") + "Btn", picks[i], tabs.CharacterList)).ToArray();
		select.Btn1 = buttons[0];
		select.Btn2 = buttons[1];
		select.Btn3 = buttons[2];
		select.Btn4 = buttons[3];
		select.Btn5 = buttons[4];
		Btn("ShowSkinsBtn", select.ShowSkins, window);
		Btn("ExitSkinsBtn", select.ExitSkins, selector);
		GameObject animators = Obj("Animators");
		// One child Animator per controller, in Skins order and named after it, e.g.
		// "StreetAnimator".
		animators.AddComponent<ManageAnimatorSkins>().animators = controllers.Select(c => {
			Animator skin = Obj(c.name, 0, 0, animators).AddComponent<Animator>();
			skin.runtimeAnimatorController = c;
			return skin;
		}).ToArray();
		ManageBarraProt bars = Obj("ProtBars").AddComponent<ManageBarraProt>();
		// Only DefaultProt starts active.
		bars.DefaultProt = Obj("DefaultProt", 0, 0, bars.gameObject);
		bars.StreetProt = Obj("StreetProt", 0, 0, bars.gameObject, false);
		bars.LonaldinhoProt = Obj("LonaldinhoProt", 0, 0, bars.gameObject, false);

		// The old shop is a child of the skins window, so it and its four buttons follow the
		// window's active state.
		BuySkinPlayer oldShop = Obj("OldPlayerShop", 0, 0, window).AddComponent<BuySkinPlayer>();
		Btn("BuyPlayerFireBtn", oldShop.BuyPlayerFire, oldShop.gameObject);
		Btn("BuyPlayerIceBtn", oldShop.BuyPlayerIce, oldShop.gameObject);
		Btn("BuyPlayerGreenBtn", oldShop.BuyPlayerGreen, oldShop.gameObject);
		Btn("BuyPlayerNormalBtn", oldShop.BuyPlayerNormal, oldShop.gameObject);
	}
}
