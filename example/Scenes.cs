// The scenes that the engine would load from the game's scene files, built in code: the objects that
// the scripts find by name and the fields that they use. Clips, sprites and textures are blank
// placeholders with names; prefabs are kept out of the scene with Engine.Asset.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Engine.Boot runs Kept and Build with Engine.loading set, so every field below is in place before
/// any script's Awake runs; each object made here becomes a root until SetParent moves it under a
/// parent.
/// </summary>
public static class Scenes
{
	/// <summary>Names of the objects that the scripts switch on and off; the start prints the active ones.</summary>
	public static readonly HashSet<string> panels = new HashSet<string> ();

	/// <summary>
	/// The index in this array is the creature id: the preview panels and WorldManager.player are
	/// built from it in the same order, and CreaturePreview shows panel i when i equals
	/// GameMaster.crID.
	/// </summary>
	static readonly string[] creatureNames = { "Sheep", "Pig", "Penguin", "Cock", "Cow", "Chicken", "Horse", "Rabbit", "Unicorn", "Camel", "Dog", "Mouse", "Ghost", "Monkey", "Cat" };
	/// <summary>
	/// Paired by index with laneX: L2 sits at x -3.9, R2 at 3.9.
	/// </summary>
	static readonly string[] lanes = { "L2", "L1", "R1", "R2" };
	static readonly float[] laneX = { -3.9f, -1.3f, 1.3f, 3.9f };
	/// <summary>
	/// Each name is also the tag of its obstacle, so a block's "World" obstacle carries the same
	/// tag as the block itself.
	/// </summary>
	static readonly string[] dangers = { "World", "Spike", "Water", "Fire", "Pit" };

	/// <summary>The object kept across scene loads.</summary>
	public static void Kept ()
	{
		// GameMaster's Awake calls DontDestroyOnLoad, which marks this object kept; that is why
		// LoadScene does not destroy it with the scene.
		var go = Obj ("GameMaster");
		var master = go.AddComponent<GameMaster> ();
		// Index 0 is the menu's song: ChangeMusic plays songs[songToPlay], and ToMain sets
		// songToPlay to 0.
		master.songs = new[] { new AudioClip ("menu song"), new AudioClip ("stage song 1"), new AudioClip ("stage song 2") };
		// ShowGameStatic shows an interstitial once adCounter reaches 3 and then resets the
		// counter to 0.
		master.adsEvery = 3;
		// After a video ends, ShowAd sets nextRewIn to Time.time plus 120.
		master.rewRate = 120f;
		master.rewMenuRate = 120f;
		// UnlockManager, MissionProgress, SceneFading and AudioSource share GameMaster's object
		// because its Awake looks them up there with GetComponent.
		go.AddComponent<UnlockManager> ();
		go.AddComponent<MissionProgress> ().activeMission = new[] { "Run 50 m", "Run 100 m", "Run 150 m", "Run 200 m" };
		go.AddComponent<SceneFading> ().fadeOutTexture = new Texture2D ("black");
		go.AddComponent<AudioSource> ();
	}

	/// <summary>Scene 1 is the main menu; 3, 4 and 5 are the river, crypt and beach stages.</summary>
	public static void Build (int index)
	{
		// Emptied on every build, so Program.Print reports only the panels of the current scene.
		panels.Clear ();
		var sun = Obj ("Sun");
		sun.AddComponent<Light> ();
		sun.AddComponent<LightScript> ();
		// Any index other than 1 builds the same stage, so scenes 3, 4 and 5 differ only in the
		// stageToLoad value the scripts read.
		if (index == 1)
			MenuScene ();
		else
			StageScene ();
	}

	static void MenuScene ()
	{
		var canvas = Obj ("Canvas");
		canvas.AddComponent<Animator> ();
		var menu = canvas.AddComponent<MainMenu> ();
		menu.coinCounter = Add<Text> ("Coins", canvas);
		menu.buttonSound = new AudioClip ("button");
		menu.buttonWrong = new AudioClip ("wrong");
		menu.buttonUnlock = new AudioClip ("unlock");
		menu.enabledCol = new Color (1, 1, 1);
		menu.disabledCol = new Color (0.4f, 0.4f, 0.4f);
		menu.spriteEnabled = new Sprite ("unlock enabled");
		menu.spriteDisabled = new Sprite ("unlock disabled");
		menu.priceCrypt = 1000;
		menu.priceBeach = 1000;
		// Engine.Asset keeps this pop-up out of the scene; it is a prefab that is only ever
		// cloned.
		menu.payUpPref = PayUp (1000);

		menu.mainMenu = Panel ("Main", canvas, false);
		// Active itself but under the inactive Main, so it stays hidden until Main is switched on.
		var buttons = Panel ("MainButtons", menu.mainMenu, true);
		menu.loginText = Add<Text> ("Login", buttons);
		menu.videoAdButton = Panel ("VideoButton", buttons, false);
		Add<NoAdsButton> ("NoAds", buttons);

		menu.worldSel = Panel ("WorldSelect", canvas, false);
		menu.butCrypt = Add<Image> ("Crypt", menu.worldSel);
		menu.cryptPlay = Panel ("CryptPlay", menu.butCrypt.gameObject, false);
		menu.cryptUnlock = Panel ("CryptUnlock", menu.butCrypt.gameObject, false);
		menu.unCryptBut = menu.cryptUnlock.AddComponent<Image> ();
		menu.butBeach = Add<Image> ("Beach", menu.worldSel);
		menu.beachPlay = Panel ("BeachPlay", menu.butBeach.gameObject, false);
		menu.beachUnlock = Panel ("BeachUnlock", menu.butBeach.gameObject, false);
		menu.unBeachBut = menu.beachUnlock.AddComponent<Image> ();

		menu.creatureSel = Panel ("CreatureSelect", canvas, false);
		var select = menu.creatureSel.AddComponent<Menu> ();
		select.buttonSound = menu.buttonSound;
		select.buttonWrong = menu.buttonWrong;
		select.buttonUnlock = menu.buttonUnlock;
		select.payUpTeil = PayUp (500);
		select.Lighti = Add<Animator> ("Spotlight", menu.creatureSel);
		select.unlockParticle = Add<ParticleSystem> ("UnlockParticle", menu.creatureSel);
		var preview = select.crPreview = Add<CreaturePreview> ("Preview", menu.creatureSel);
		preview.gameObject.AddComponent<Animator> ();
		// One inactive panel per creature, named after it and in creatureNames order.
		preview.creatures = creatureNames.Select (n => Panel (n, preview.gameObject, false)).ToArray ();
		preview.playButton = Panel ("PlayButton", menu.creatureSel, false);
		preview.unlockButton = Panel ("UnlockButton", menu.creatureSel, false);
		menu.unCreatureBut = preview.unlockButton.AddComponent<Image> ();

		menu.options = Panel ("Options", canvas, false);
		menu.loginTextOptions = Add<Text> ("LoginOptions", menu.options);
		ShadowButton (menu.options);
		menu.credits = Panel ("Credits", canvas, false);
		menu.videoAdCanvas = Panel ("VideoReward", canvas, false);
		menu.videoAdCanvas.AddComponent<MenuRewardScript> ();

		// The only menu panel that starts active.
		var rate = Panel ("RateDialog", canvas, true);
		rate.AddComponent<Animator> ();
		rate.AddComponent<PleaseRate> ().mainM = buttons;
	}

	static void StageScene ()
	{
		var sound = Obj ("SoundSource").AddComponent<SoundSourceScript> ();
		// Reflection fills every public AudioClip field of SoundSourceScript with a clip named
		// after that field, so a new clip field needs no change here.
		foreach (var clip in typeof (SoundSourceScript).GetFields ().Where (f => f.FieldType == typeof (AudioClip)))
			clip.SetValue (sound, new AudioClip (clip.Name));
		for (int i = 0; i < lanes.Length; i++) {
			// Program.Physics sends the player the "Pos" lane whose x is nearest to the player's.
			var lane = Obj (lanes [i], null, "Pos");
			lane.transform.position = new Vector3 (laneX [i], 2.07f, -17.62f);
			lane.AddComponent<BoxCollider> ();
		}

		var world = Obj ("WorldManager").AddComponent<WorldManager> ();
		world.tierOne = 6;
		world.tierTwo = 9;
		world.tierThree = 12;
		world.minBase = 2;
		world.trueSpeed = -28f;
		// Base blocks are not pooled and stay active, but Engine.Asset turns them into prefabs
		// outside the scene.
		world.baseBlocks = new[] { "Base1", "Base2", "BaseEnd" }.Select (n => Engine.Asset (Block (n, false))).ToArray ();
		// tierThree is 12, giving Block1 to Block12; these stay in the scene but start inactive.
		world.worldBlocks = Enumerable.Range (1, world.tierThree).Select (i => Block ("Block" + i, true)).ToArray ();
		world.player = creatureNames.Select (Creature).ToArray ();

		var hud = Obj ("HUD");
		var manager = hud.AddComponent<HUD_Manager> ();
		manager.distanceCounter = Add<Text> ("Distance", hud);
		manager.distanceBest = Add<Text> ("Best", hud);
		manager.coinCounter = Add<Text> ("Coins", hud);
		manager.pauseButton = Panel ("PauseButton", hud, true);
		manager.backdrop = Panel ("Backdrop", hud, false);
		manager.pauseScreen = Panel ("PauseScreen", hud, false);
		manager.optionsScreen = Panel ("OptionsScreen", hud, false);
		ShadowButton (manager.optionsScreen);
		manager.gameOverScreen = Panel ("GameOverScreen", hud, false);
		manager.distReward = Add<Text> ("DistReward", manager.gameOverScreen);
		manager.videoAdBanner = Panel ("VideoBanner", manager.gameOverScreen, false);
		manager.presentBanner = Panel ("PresentBanner", manager.gameOverScreen, true);
		// Both reward screens start inactive; only isReward differs between them.
		manager.rewardScreen = Reward ("RewardScreen", hud, true);
		manager.presentScreen = Reward ("PresentScreen", hud, false);
		manager.missionStuff = Panel ("MissionStuff", hud, true);
		manager.missionGoal = Add<Text> ("MissionGoal", manager.missionStuff);
		manager.mGoalAni = manager.missionGoal.gameObject.AddComponent<Animator> ();
		manager.missionReward = Add<Text> ("MissionReward", manager.missionStuff);
		manager.mRewardAni = manager.missionReward.gameObject.AddComponent<Animator> ();
		manager.rewardObj = Panel ("MissionCoin", manager.missionStuff, true);
		Add<Text> ("Debug", hud).gameObject.AddComponent<TimerDebug> ();
	}

	/// <summary>A 40 long block; a pooled one holds one obstacle of each kind and three coins.</summary>
	static GameObject Block (string name, bool pooled)
	{
		// The "World" tag is also the one Program.Physics looks up as the ground.
		var block = Obj (name, null, "World");
		block.AddComponent<BoxCollider> ();
		var script = block.AddComponent<BlockScript> ();
		script.pooled = pooled;
		script.behindZ = -20f;
		script.farEnd = Obj ("End", block).transform;
		// The next block joins on 40 units ahead, at farEnd.
		script.farEnd.localPosition = new Vector3 (0, 0, 40);
		// The pooled test inside the loop condition leaves base blocks with no obstacles. Obstacle
		// i goes to laneX[i % 4] at z 6i, so Pit (i = 4) lands at x -3.9, z 24.
		for (int i = 0; pooled && i < dangers.Length; i++) {
			var danger = Obj (dangers [i], block, dangers [i]);
			danger.transform.localPosition = new Vector3 (laneX [i % 4], 2, 6 * i);
			danger.AddComponent<BoxCollider> ();
		}
		for (int i = 0; pooled && i < 3; i++) {
			var coin = Obj ("Coin", block, "Coin");
			// Coins sit in the first three lanes at z 32, 34 and 36.
			coin.transform.localPosition = new Vector3 (laneX [i], 2, 32 + 2 * i);
			coin.AddComponent<BoxCollider> ();
			coin.AddComponent<CoinScript> ();
			coin.AddComponent<Rotate> ().speed = 90f;
		}
		// Pooled blocks start inactive so that BlockScript's OnEnable, which moves the block to
		// the end of the line, runs only when they are switched on later.
		block.SetActive (!pooled);
		return block;
	}

	/// <summary>A creature prefab with the player's parts and its five corpses.</summary>
	static GameObject Creature (string name)
	{
		// The "Player" tag is how Program.Hit and Program.Physics find the creature.
		var body = Obj (name, null, "Player");
		body.AddComponent<BoxCollider> ();
		body.AddComponent<Rigidbody> ();
		body.AddComponent<Animator> ();
		var controls = body.AddComponent<PlayerControls> ();
		controls.smooth = 10f;
		controls.jumpPower = 300f;
		// These parts are child objects: Hit sends OnTriggerEnter to every object in the player's
		// tree, and Physics sends OnTriggerStay only to those holding a GrounderScript.
		Add<KillCollider> ("KillCollider", body);
		Add<GrounderScript> ("Grounder", body);
		Add<SideCollider> ("SideRight", body).beRight = true;
		Add<SideCollider> ("SideLeft", body);
		controls.corpSmash = Corpse ("SmashCorpse", body);
		controls.corpWater = Corpse ("WaterCorpse", body);
		controls.corpSpike = Corpse ("SpikeCorpse", body);
		controls.corpPit = Corpse ("PitCorpse", body);
		controls.corpFire = Corpse ("FireCorpse", body);
		// When cloned, Instantiate remaps references into the copy, so the corp fields of a clone
		// point at the clone's own corpses.
		return Engine.Asset (body);
	}

	static GameObject Corpse (string name, GameObject body)
	{
		// Each corpse starts hidden and holds three pieces, each with a RandomForce.
		var corpse = Panel (name, body, false);
		for (int i = 0; i < 3; i++) {
			var piece = Obj ("Piece", corpse);
			piece.AddComponent<Rigidbody> ();
			piece.AddComponent<RandomForce> ();
		}
		return corpse;
	}

	static GameObject Reward (string name, GameObject parent, bool isReward)
	{
		var screen = Panel (name, parent, false);
		var script = screen.AddComponent<RewardSceneScript> ();
		script.isReward = isReward;
		script.coinText = Add<Text> (name + "Coins", screen);
		return screen;
	}

	/// <summary>The coin pop-up after a purchase.</summary>
	static GameObject PayUp (int amount)
	{
		var pop = Obj ("PayUp");
		var payin = pop.AddComponent<PayinUp> ();
		payin.howMuch = amount;
		// deleteTime is 1 second.
		payin.deleteTime = 1f;
		payin.coinText = Add<Text> ("PayUpCoins", pop);
		return Engine.Asset (pop);
	}

	static void ShadowButton (GameObject parent)
	{
		var option = Add<ShadowOption> ("ShadowButton", parent);
		option.gameObject.AddComponent<Image> ();
		option.onSprite = new Sprite ("shadows on");
		option.offSprite = new Sprite ("shadows off");
	}

	static GameObject Obj (string name, GameObject parent = null, string tag = "Untagged")
	{
		// The GameObject constructor registers the new object as an Engine root.
		var go = new GameObject (name) { tag = tag };
		if (parent != null)
			go.transform.SetParent (parent.transform);
		return go;
	}

	static GameObject Panel (string name, GameObject parent, bool active)
	{
		// A set, so a name used twice is recorded once.
		panels.Add (name);
		var go = Obj (name, parent);
		// While the scene is being built Engine.loading is true, so this call wakes no scripts.
		go.SetActive (active);
		return go;
	}

	static T Add<T> (string name, GameObject parent) where T : Component, new()
	{
		// Every Add makes a separate named child object that holds only a T.
		return Obj (name, parent).AddComponent<T> ();
	}
}
