// The host's scene builders: in code, just the objects, names, positions and field values the
// scripts find or are handed, with blank placeholder art. No game logic lives here.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
	/// <summary>
	/// Ground sits on this layer, and the roller's and enemies' GroundLayer masks are set to 1
	/// &lt;&lt; 8 = 256, the one bit for it, so a mask test against the ground's layer matches.
	/// </summary>
	const int GroundLayer = 8;

	/// <summary>
	/// The parent is set before the position so that x and y end up relative to the parent: the
	/// Transform parent setter keeps the world position, so the object is placed by setting
	/// localPosition last.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x, float y, params Type[] components)
	{
		var g = new GameObject(name, components);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// Walks the slash-separated path one name at a time, reusing an existing root or child of that
	/// name and making an empty one only where none exists. Calling it again with the same path
	/// returns the same object, which is how every button of a panel lands under one Buttons child.
	/// </summary>
	static Transform Group(string path, Transform parent = null)
	{
		foreach (var name in path.Split('/'))
			parent = (parent == null ? Loop.objects.Find(g => g.transform.parent == null && g.name == name)?.transform : parent.Find(name)) ?? Make(name, parent, 0, 0).transform;
		return parent;
	}

	/// <summary>
	/// Makes the collider a trigger; w and h only size a box, so a circle collider keeps its
	/// default size.
	/// </summary>
	static T Trigger<T>(GameObject g, float w = 1, float h = 1) where T : Collider2D
	{
		var c = g.AddComponent<T>();
		c.isTrigger = true;
		if (c is BoxCollider2D box)
			box.size = new Vector2(w, h);
		return c;
	}

	/// <summary>
	/// Buttons get the 3D BoxCollider, not the 2D one that the level objects use.
	/// </summary>
	static void Button(string name, Transform parent, float x, float y) => Make(name, parent, x, y, typeof(Animator), typeof(BoxCollider));

	/// <summary>
	/// The sprite has no image, only bounds of 10.8 by 19.2 units.
	/// </summary>
	static void Background(string name, Transform parent) =>
		Make(name, parent, 0, 0, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = new Sprite { bounds = new Bounds { size = new Vector3(10.8f, 19.2f, 0) } };

	/// <summary>
	/// A panel is placed at local y, and Program's Panels counts one at y = 0 with a Buttons child
	/// as an open menu, so the y chosen here decides whether the panel starts on screen.
	/// </summary>
	static Transform Panel(string name, Transform parent, float y, params (string name, float x, float y)[] buttons)
	{
		var panel = Make(name, parent, 0, y).transform;
		Background("MenuBackground", panel);
		foreach (var b in buttons)
			Button(b.name, Group("Buttons", panel), b.x, b.y);
		return panel;
	}

	/// <summary>
	/// The menus scene passes 0 and the levels pass 1000, so in a level the pause and game-over
	/// panels begin off screen.
	/// </summary>
	static void LocalMenus(Transform group, float y)
	{
		Panel("PauseMenu", group, y, ("MenuBtn", -1.5f, 1), ("PlayAgainBtn", 1.5f, 1), ("SoundBtn", -1.5f, -1), ("Resumebtn", 1.5f, -1));
		Panel("GameOverMenu", group, y, ("BackBtn", 0, -1));
	}

	/// <summary>
	/// Puts the camera at z = -10, overriding the 0 that Make sets.
	/// </summary>
	static GameObject MakeCamera(string name, Transform parent, float x, float y)
	{
		var g = Make(name, parent, x, y, typeof(Camera));
		g.transform.localPosition = new Vector3(x, y, -10);
		return g;
	}

	/// <summary>
	/// Each sound array holds one source, so SoundManager's lookup by enum value finds a source
	/// only for value 0.
	/// </summary>
	static void Sound()
	{
		var manager = Make("SoundManager", null, 0, 0);
		// Setting the fields after AddComponent is still in time: while a scene is being built,
		// Loop.Wake returns at once, so Awake, which plays asMusic, runs only after the builder
		// ends.
		var sound = manager.AddComponent<SoundManager>();
		AudioSource Source(string name) => Make(name, manager.transform, 0, 0, typeof(AudioSource)).GetComponent<AudioSource>();
		sound.asMenuSounds = new[] { Source("ButtonTap") };
		sound.asPowerupSounds = new[] { Source("CurrencyCollection") };
		sound.asMusic = Source("Music");
	}

	/// <summary>
	/// Loop.Load calls the builder stored under the scene name, and a name not registered here
	/// throws when it is looked up. The two levels differ only in their first finish-point index.
	/// </summary>
	static void Register()
	{
		Loop.builders["Loading"] = () => Make("Loading", null, 0, 0, typeof(Loading));
		Loop.builders["MainGamePlay"] = Menus;
		Loop.builders["VillageZone"] = () => Level(0);
		Loop.builders["IndustrialZone"] = () => Level(15);
	}

	static void Menus()
	{
		Sound();
		MakeCamera("Main Camera", null, 0, 0);
		var menus = Make("MenuGroup", null, 0, 0, typeof(MenuScript)).transform;
		Background("ScreenBackGround", menus);
		var startUp = Group("StartUpMenu/Buttons", menus);
		Button("PlayBtn", startUp, 0, 1);
		Button("ShopBtn", startUp, 0, -0.5f);
		Button("SoundBtn", startUp, -1.5f, -2);
		Button("FaceBook", startUp, 0, -2);
		Button("Twitter", startUp, 1.5f, -2);
		var chapters = Group("ChapterSelectionMenu/Buttons", menus);
		Button("BackBtn", chapters, -2, 4);
		// Chapter buttons step down by 1.2 from y = 2.4: Chapter01 at 2.4, Chapter05 at -2.4.
		for (var k = 0; k < 5; k++)
			Button("Chapter0" + (k + 1), chapters, 0, 2.4f - 1.2f * k);
		for (var c = 1; c <= 5; c++) {
			var chapter = Group("LevelSelectionMenu/Chapter_0" + c, menus);
			Button("BackBtn", Group("Buttons", chapter), -2, 4);
			for (var i = 0; i < 15; i++) {
				// Three columns: i = 4 gives Level05 at x = 0, y = 1.2.
				Button("Level" + (i + 1).ToString("00"), Group("Levels", chapter), -1.5f + 1.5f * (i % 3), 2.4f - 1.2f * (i / 3));
				// Levels gains one child per pass, so GetChild(i) is the button just made; the
				// lock sits at z = -1, in front of it.
				var lockIcon = Make("Lock", Group("Levels", chapter).GetChild(i), 0, 0, typeof(BoxCollider));
				lockIcon.transform.localPosition = new Vector3(0, 0, -1);
			}
		}
		Panel("ShopMenu", menus, 0, ("BackBtn", -2, 4));
		LocalMenus(menus, 0);
	}

	/// <summary>
	/// first is added to each finish point's index: VillageZone uses 0 to 15, IndustrialZone 15 to
	/// 30.
	/// </summary>
	static void Level(int first)
	{
		Sound();
		var prefabs = Make("Prefabs", null, 0, 0);
		// The prefab holder is inactive, so its children are not woken, GameObject.Find skips
		// them, and Show filters out their Prefabs/ path.
		prefabs.SetActive(false);
		var killEffect = Make("KillEffect", prefabs.transform, 0, 0, typeof(ParticleSystem));
		var enemy = Make("EnemyPrefab", prefabs.transform, 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D));
		var move = Make("Enemy", enemy.transform, 0, 0).AddComponent<EnemyMovementScript>();
		move.m_MovePower = 1;
		move.MaxDistance = 3;
		move.GroundLayer = 1 << GroundLayer;
		move.EnemyKillEffect = move.PlayerKillEffect = killEffect;
		Trigger<BoxCollider2D>(Make("DieSwitch", move.transform, 0, 0.6f, typeof(DieSwitch)));
		Trigger<BoxCollider2D>(Make("KilSwitch", move.transform, 0, 0, typeof(KilSwitch)), 1.2f, 0.8f);
		var coin = Make("CoinPrefab", prefabs.transform, 0, 0);
		Trigger<CircleCollider2D>(Make("Coin", coin.transform, 0, 0, typeof(ParticleSystem), typeof(HUD_CurrencyCollider)));
		var tnt = Make("TNTPrefab", prefabs.transform, 0, 0, typeof(BoxCollider2D), typeof(SpriteRenderer), typeof(SelfDestroyTNT));
		tnt.layer = 9;
		tnt.GetComponent<SelfDestroyTNT>().TNTKillEffect = killEffect;

		var manager = Make("GameManager", null, 0, 0).AddComponent<GameManager>();
		// The prefab order here is enemy, coin, TNT.
		manager.gPrefabs = new[] { enemy, coin, tnt };
		// The spawn point and the roller both start at (2, 0.5).
		manager.spawnPoint = Make("SpawnPoint", null, 2, 0.5f).transform;

		var roller = Make("Roller", null, 2, 0.5f, typeof(Rigidbody2D), typeof(CircleCollider2D));
		roller.tag = "Player";
		roller.GetComponent<Rigidbody2D>().mass = 3;
		roller.AddComponent<ballControl2d>().GroundLayer = 1 << GroundLayer;
		roller.AddComponent<HUDController>();
		// Centred at x = 150 and 340 wide, the ground runs from x = -20 to 320, with its top at y
		// = 0.
		var ground = Make("Ground", null, 150, -0.5f, typeof(BoxCollider2D));
		ground.layer = GroundLayer;
		ground.GetComponent<BoxCollider2D>().size = new Vector2(340, 1);

		var follow = MakeCamera("Main Camera", null, 0, 2).AddComponent<FollowTarget>();
		follow.target = roller.transform;
		follow.offset = new Vector3(0, 2, 0);
		// Program's Tap prefers HUDCamera over Main Camera when it turns an object into a screen
		// point.
		MakeCamera("HUDCamera", Group("HUDMainGroup"), 0, 0);

		// Control in Program looks for _GUI, so hiding it turns the on-screen controls off.
		var hud = Make("HUDGroup", Group("_GUI/Canvas"), 0, 0, typeof(RectTransform)).transform;
		Make("HUDPauseCounter", hud, 0, 0, typeof(RectTransform), typeof(Text));
		var currency = Make("HUDCurrencyGroup", hud, 0, 0, typeof(RectTransform)).transform;
		Make("HUD_Currency_Text", Make("HUD_Currency_BG", currency, 0, 0, typeof(RectTransform)).transform, 0, 0, typeof(RectTransform), typeof(Text));
		var lives = Make("HUD_Lives", Make("HUDPlayerLifeGroup", hud, 0, 0, typeof(RectTransform)).transform, 0, 0, typeof(RectTransform)).transform;
		for (var i = 1; i <= 4; i++)
			Make("Life" + i, lives, 0, 0, typeof(RectTransform));

		Make("AdMobPlugin", null, 0, 0, typeof(AdMobScript));
		LocalMenus(Make("LocalMenuGroup", null, 0, 0).transform, 1000);

		var movable = Group("LevelsGroup/ObstaclesGroup/Movable");
		var cart = Make("Cart", movable, 40, 0.5f, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(cartMovement));
		cart.GetComponent<BoxCollider2D>().size = new Vector2(2, 1);
		Make("Gear", movable, 60, -5, typeof(Rigidbody2D), typeof(HingeJoint2D), typeof(GearScript));
		// Sixteen marks, 20 apart from x = 0 to 300, each with a 1 by 3 finish trigger 1.5 above
		// it.
		for (var i = 0; i <= 15; i++) {
			var finish = Make("Finish", Make("Mark" + i.ToString("00"), Group("LevelsGroup/Marks"), 20 * i, 0).transform, 0, 1.5f);
			Trigger<BoxCollider2D>(finish, 1, 3);
			var point = finish.AddComponent<FinishPoint>();
			point.colliderIndex = first + i;
			point.RedArrow = Make("RedArrow", finish.transform, 0, 0);
			point.GreenArrow = Make("GreenArrow", finish.transform, 0, 0);
		}
		var obstacles = Make("LevelObstacles", null, 0, 0, typeof(LevelBasedObstaclesHandler)).transform;
		// Obstacles sit halfway between marks: Obstacle00 at x = 10, Obstacle14 at 290.
		for (var i = 0; i < 15; i++)
			Make("Obstacle" + i.ToString("00"), obstacles, 20 * i + 10, 3);

		// Along the ground: Enemy1 at 10, TNT1 at 15, Spikes at 25, Fixed_Enemy at 30, Cart at 40,
		// Crate at 45, Windmill at 50, Gear at 60 below the ground, Water at 70, and the 10-wide
		// DeathZone at 80, 3 below the ground top.
		Make("Enemy1", Group("EnemyPlacementPoints"), 10, 0.5f);
		Make("Fixed_Enemy", Group("EnemyPlacementPoints"), 30, 0.5f);
		for (var i = 1; i <= 3; i++)
			Make("PickUp" + i, Group("PickUpPoints"), 4 + i, 1);
		Make("TNT1", Group("TNT_BoxPlacementPoints"), 15, 0.5f);
		Group("PFHandlesGroup");
		Group("EnemyGroup");
		Group("TNT_Group");

		Trigger<BoxCollider2D>(Make("Spikes", null, 25, 0.25f)).gameObject.AddComponent<Enemy>().PlayerKillEffect = killEffect;
		Make("Crate", null, 45, 0.5f, typeof(BoxCollider2D)).AddComponent<selfdestroy>().TNTKillEffect = killEffect;
		var windmill = Make("Windmill", null, 50, 5, typeof(Animator));
		Trigger<BoxCollider2D>(Make("AnimTrigger", null, 50, 1)).gameObject.AddComponent<AnimationPlayScript>().gTargetObject = windmill;
		Trigger<BoxCollider2D>(Make("Water", null, 70, 0, typeof(WaterJs)));
		Trigger<BoxCollider2D>(Make("DeathZone", null, 80, -3, typeof(GameOver)), 10, 1);
	}
}
