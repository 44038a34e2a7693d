// The start's scenes, built in code as the engine's scene files would build them: the objects, the
// game's scripts on them and the fields those scripts read. Textures and clips are blank named
// placeholders; every camera is at x = y = 0, looking along +z from z = -10.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each method here only builds objects: Application.Load runs it with building set, so Refresh
/// does nothing and no Awake or OnEnable fires until Load refreshes the finished roots; hidden
/// objects stay unwoken until shown.
/// </summary>
static class Scenes {
	/// <summary>
	/// Must run before Application.Boot or LoadLevel looks a scene up by name; a name not
	/// registered here throws from the dictionary when that scene is loaded.
	/// </summary>
	public static void Register() {
		Application.scenes["Splash"] = Splash;
		Application.scenes["Story"] = Story;
		Application.scenes["Home"] = Home;
		Application.scenes["Map"] = Map;
		// Distances are how far the ground must move to bring a thing to the mouth (burgers, trap3,
		// triggers) or to the front foot (trap1); the ground moves 2.4 a second.
		Application.scenes["Level0"] = () => Level(15, Row(2, 5, 1).Concat(Row(7, 9, 1)).Concat(Row(12, 16, 1)).Concat(Row(20, 30, 1)), new float[] { 18 }, new float[] { 11.2f }, new float[] { 1.2f, 6, 10 });
		// Level1: Row(1, 15.5f, 0.5f) gives 30 burgers and Row(27, 45, 1) 19 more; its trap3 at 20
		// reaches the mouth after 20 / 2.4 ≈ 8.3 s, before the trap1 at 25 reaches the foot, and
		// it has no tutorial triggers.
		Application.scenes["Level1"] = () => Level(20, Row(1, 15.5f, 0.5f).Concat(Row(27, 45, 1)), new float[] { 25 }, new float[] { 20 }, new float[0]);
		Application.scenes["Level2"] = () => Level(20, Row(10, 45, 1), new float[] { 3 }, new float[] { 8 }, new float[0]);
		Application.scenes["Level3"] = () => Level(25, Row(1, 60, 0.5f), new float[] { 22, 40 }, new float[] { 30, 50 }, new float[0]);
	}

	/// <summary>
	/// Yields from, then keeps adding step while the sum stays at or under to; step must be
	/// positive or the loop never ends. Halves and whole numbers add exactly in float, so Row(1,
	/// 15.5f, 0.5f) ends on 15.5.
	/// </summary>
	static IEnumerable<float> Row(float from, float to, float step) {
		for (float d = from; d <= to; d += step) yield return d;
	}

	/// <summary>
	/// The parent is set first and the local position after, so x, y and z are relative to the
	/// parent. A texture name adds a Renderer whose texture name is what Look prints; null leaves
	/// an object that shows nothing.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, float x, float y, string texture = null, float z = 0) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		if (texture != null) go.AddComponent<Renderer>().material.mainTexture = Tex(texture);
		return go;
	}

	static T Add<T>(string name, GameObject parent, float x, float y) where T : Component, new() {
		return Obj(name, parent, x, y).AddComponent<T>();
	}

	static GameObject Box(GameObject go, float width, float height) {
		go.AddComponent<Collider>().size = new Vector3(width, height, 0);
		return go;
	}

	// A button shows a texture of its own name; nearer buttons (lower z) are hit first.
	static GameObject Button(string name, GameObject parent, float x, float y, float z) {
		// Program's tap presses at the object's world x and y, which is the centre of this 1 by 1
		// box.
		return Box(Obj(name, parent, x, y, name, z), 1, 1);
	}

	/// <summary>
	/// Reuses an Animation already on the object, so chaining two calls, as for splash2, gives one
	/// component with two clips; the stub's Play() with no name plays the first clip added.
	/// </summary>
	static GameObject Anim(GameObject go, string clip, float length) {
		(go.animation ?? go.AddComponent<Animation>()).clips[clip] = new AnimationState { length = length };
		return go;
	}

	static GameObject Hide(GameObject go) {
		go.SetActive(false);
		return go;
	}

	static Texture Tex(string name) { return new Texture { name = name }; }
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// Every scene calls this, so each has one Gesture, the component that raises onMouse1DownE on
	/// a left-button press; without it no script subscribed to that event hears a tap.
	/// </summary>
	static Camera Cam() {
		Add<Gesture>("Gesture", null, 0, 0);
		Camera camera = Add<Camera>("Camera", null, 0, 0);
		camera.transform.localPosition = new Vector3(0, 0, -10);
		return camera;
	}

	/// <summary>
	/// Db and Audio are built in Splash alone; later scenes have them only if they are marked kept,
	/// since a scene change removes every root object that is not.
	/// </summary>
	static void Splash() {
		Camera camera = Cam();
		Add<DbController>("Db", null, 0, 0);
		AudioController sounds = Add<AudioController>("Audio", null, 0, 0);
		sounds.gameObject.AddComponent<AudioSource>();
		sounds.button = Clip("button");
		sounds.back = Clip("back");
		sounds.shield = Clip("shield");
		SplashController splash = Add<SplashController>("Splash", null, 0, 0);
		splash.splash1 = Anim(Obj("splash1", null, 0, 0, "splash1"), "Splash1", 2);
		splash.splash2 = Anim(Anim(Obj("splash2", null, 0, 0, "splash2"), "Splash2", 2), "Splash3", 2);
		// A screen-wide 20 by 12 box at z = -1, nearer than the splash images at 0; tap Skip
		// presses at (0, 0) inside it, and its fields name the Splash object and the message Hit.
		_Button skip = Box(Obj("Skip", null, 0, 0, null, -1), 20, 12).AddComponent<_Button>();
		skip.cam = camera;
		skip.targetObject = splash.gameObject;
		skip.messageName = "Hit";
	}

	static void Story() {
		Cam();
		StoryController story = Add<StoryController>("Story", null, 0, 0);
		story.gameObject.AddComponent<AudioSource>();
		GameObject[] panels = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// Each panel is an empty holder with a Pic child carrying the texture and a 3 s clip,
			// so showing or hiding the holder shows or hides its picture.
			panels[i] = Obj("story" + (i + 1), null, 0, 0);
			Anim(Obj("Pic", panels[i], 0, 0, "story" + (i + 1)), "Story" + (i + 1), 3);
		}
		story.story1 = panels[0];
		story.story2 = panels[1];
		story.story3 = panels[2];
		story.story4 = panels[3];
		story.sound1 = Clip("story1");
		story.sound2a = Clip("story2a");
		story.sound2b = Clip("story2b");
		story.sound3 = Clip("story3");
		story.sound4 = Clip("story4");
	}

	static void Home() {
		HomeController home = Obj("Home", null, 0, 0, "home").AddComponent<HomeController>();
		home.camera1 = Cam();
		home.play = Button("play", null, 0, 0, 0);
		home.how = Button("how", null, 0, -1.5f, 0);
		home.quit = Button("quit", null, 0, -3, 0);
		// The how-to-play overlay sits at z = -1, in front of the menu buttons at 0, and starts
		// hidden; how1 and how2 are 16 by 10 pages inside it, how2 hidden at first.
		home.howtoplay = Hide(Obj("howtoplay", null, 0, 0, "howtoplay", -1));
		home.how1 = Box(Obj("how1", home.howtoplay, 0, 0, "how1"), 16, 10);
		home.how2 = Hide(Box(Obj("how2", home.howtoplay, 0, 0, "how2"), 16, 10));
	}

	static void Map() {
		MapController map = Obj("Map", null, 0, 0, "map").AddComponent<MapController>();
		map.camera1 = Cam();
		// Level buttons are named as their scenes and spaced 3 apart, so their 1 by 1 boxes never
		// overlap; tap Level2 presses at (1.5, 0).
		map.level0 = Button("Level0", null, -4.5f, 0, 0);
		map.level1 = Button("Level1", null, -1.5f, 0, 0);
		map.level2 = Button("Level2", null, 1.5f, 0, 0);
		map.level3 = Button("Level3", null, 4.5f, 0, 0);
		map.back = Button("back", null, -7, 4, 0);
		map.transisi = Hide(Anim(Obj("transisi", null, 0, 0, "transisi", -3), "Transisi", 1));
		map.loading = Hide(Obj("loading", null, 0, 0, "loading", -4));
		map.bg1 = Hide(Obj("bg1", map.loading, 0, 0, "bg1"));
		map.bg2 = Hide(Obj("bg2", map.loading, 0, 0, "bg2"));
		map.bg3 = Hide(Obj("bg3", map.loading, 0, 0, "bg3"));
		map.bg4 = Hide(Obj("bg4", map.loading, 0, 0, "bg4"));
		map.popUpPlay = Hide(Obj("popUpPlay", null, 0, 0));
		map.transisiPopUp = Box(Obj("transisiPopUp", map.popUpPlay, 0, 0, "transisiPopUp", -1), 20, 12);
		GameObject popUp = Anim(Obj("PopUp", map.popUpPlay, 0, 0, "popUpPlay", -2), "PopUp", 0.5f);
		map.levelText = Add<exSpriteFont>("levelText", popUp, 0, 1.5f);
		map.scoreText = Add<exSpriteFont>("scoreText", popUp, 0, 1);
		for (int i = 1; i <= 3; i++) Obj("Star" + i, popUp, i - 2, 0, "darkStar");
		map.playBtn = Button("playBtn", popUp, 0, -1.5f, 0);
		map.statCheck = Tex("check");
		map.statLock = Tex("lock");
		map.darkStar = Tex("darkStar");
		map.lightStar = Tex("lightStar");
	}

	// An effect: particles that end, a light that fades out, and a holder that goes with them.
	static GameObject Effect(string name) {
		// The holder is kept hidden, so its scripts never wake; in the stub a copy made by
		// Instantiate comes out active. Its particles count as alive for 0.5 s from their first
		// check.
		GameObject holder = Obj(name, null, 0, 0);
		holder.AddComponent<CFX_AutodestructWhenNoChildren>();
		GameObject particles = Obj("particles", holder, 0, 0, name);
		particles.AddComponent<ParticleSystem>().duration = 0.5f;
		particles.AddComponent<CFX_AutoDestructShuriken>();
		GameObject glow = Obj("light", holder, 0, 0);
		glow.AddComponent<Light>().intensity = 2;
		glow.AddComponent<CFX_LightIntensityFade>().autodestruct = true;
		return Hide(holder);
	}

	// A level: the player stays in place with the mouth at (-3.5, 0) and the feet at y = -1, while
	// the ground carries the burgers, traps and tutorial triggers to them.
	static void Level(float gameTime, IEnumerable<float> burgers, float[] traps1, float[] traps3, float[] triggers) {
		Camera camera = Cam();
		GameObject trapEffect = Effect("trapEffect"), burgerEffect = Effect("burgerEffect");

		// From the player at (-4, -0.5), the mouth child at (0.5, 0.5) lands at (-3.5, 0) and the
		// front foot at (0.2, -0.5) at (-3.8, -1), the points Register's distances are measured
		// to.
		PlayerController player = Add<PlayerController>("Player", null, -4, -0.5f);
		// A 1000 s Run clip keeps playing for any level length until PlayerController.Finish stops
		// it.
		Anim(Obj("Moko", player.gameObject, 0, 0, "moko"), "Run", 1000);
		Transform mulut = Box(Obj("Mulut", player.gameObject, 0.5f, 0.5f), 0.2f, 0.2f).transform;
		Transform kakiDepan = Obj("KakiDepan", player.gameObject, 0.2f, -0.5f).transform;
		Transform kakiBelakang = Obj("KakiBelakang", player.gameObject, -0.2f, -0.5f).transform;
		// The fireball is a root object hidden as a template; Shoot copies it to the mouth, and
		// the stub's Instantiate activates the copy.
		player.fireBall = Box(Obj("FireBall", null, 0, 0, "fireball"), 0.3f, 0.3f);
		player.fireBall.AddComponent<FireBall>().trapEffect = trapEffect;
		Hide(player.fireBall);

		GameObject ground = Obj("Ground", null, 0, 0, "ground");
		BGController bg = Add<BGController>("BG", null, 0, 0);
		bg.bgTransform1 = ground.transform;
		bg.bgTransform2 = Obj("sky", null, 0, 3, "sky").transform;
		bg.bgTransform3 = Obj("hills", null, 0, 2, "hills").transform;
		bg.speedup1 = 2.4f;
		bg.speedup2 = 0.002f;
		bg.speedup3 = 0.004f;
		// The burger and trap holders are children of the ground at its origin, so the ground's
		// movement carries them; ground and both holders are given the 2.4 the distances assume.
		BurgerController food = Add<BurgerController>("Burgers", ground, 0, 0);
		food.speedup = 2.4f;
		foreach (float d in burgers) {
			// A burger at distance d starts d to the right of the mouth: Level0's first, d = 2,
			// sits at x = -1.5, 2 / 2.4 ≈ 0.83 s away.
			Burger burger = Obj("burger", food.gameObject, -3.5f + d, 0, "burger").AddComponent<Burger>();
			burger.burgerEffect = burgerEffect;
			burger.mulutMoko = mulut;
		}
		TrapController trapHolder = Add<TrapController>("Trap", ground, 0, 0);
		trapHolder.speedup = 2.4f;
		// trap1 stands on the feet line at y = -1 with no collider, d right of the front foot;
		// trap3 below sits at mouth height with a 0.5 box and the TrapLv3 tag.
		List<GameObject> traps = traps1.Select(d => Obj("trap1", trapHolder.gameObject, -3.8f + d, -1, "trap1")).ToList();
		foreach (float d in traps3) {
			GameObject trap3 = Box(Obj("trap3", trapHolder.gameObject, -3.5f + d, 0, "trap3"), 0.5f, 0.5f);
			trap3.tag = "TrapLv3";
			traps.Add(trap3);
		}
		foreach (GameObject go in traps) {
			Trap trap = go.AddComponent<Trap>();
			trap.camera = camera;
			trap.trapEffect = trapEffect;
			trap.kakiDepan = kakiDepan;
			trap.kakiBelakang = kakiBelakang;
			trap.kepala = player.transform;
			trap.mulut = mulut;
		}
		// Names go by position, so Level0's triggers at 1.2, 6 and 10 become Trigger1, Trigger3
		// and Trigger2; more than three triggers would run past this array.
		string[] triggerNames = { "Trigger1", "Trigger3", "Trigger2" };
		GameObject tutorial1 = Hide(Anim(Obj("tutorial1", null, 0, 2.5f, "tutorial1"), "Tutorial1", 0.5f));
		GameObject tutorial2 = Hide(Anim(Obj("tutorial2", null, 0, 2.5f, "tutorial2"), "Tutorial2", 0.5f));
		GameObject tutorial3 = Hide(Obj("tutorial3", null, 0, 2.5f, "tutorial3"));
		for (int i = 0; i < triggers.Length; i++) {
			TriggerTutorial trigger = Box(Obj(triggerNames[i], ground, -3.5f + triggers[i], 0), 0.2f, 0.2f).AddComponent<TriggerTutorial>();
			trigger.tutorial1 = tutorial1;
			trigger.tutorial2 = tutorial2;
			trigger.tutorial3 = tutorial3;
		}
		Obj("cloud", null, 0, 3.5f, "cloud").AddComponent<EffectController>().speedup = 0.5f;

		SoundController sound = Add<SoundController>("Sound", null, 0, 0);
		sound.gameObject.AddComponent<AudioSource>();
		sound.swipe = Clip("swipe");
		sound.eat = Clip("eat");
		sound.hit = Clip("hit");
		sound.count = Clip("count");
		sound.lose = Clip("lose");
		sound.win = Clip("win");
		sound.shoot = Clip("shoot");

		GUIController gui = Add<GUIController>("GUI", null, 0, 0);
		gui.camera1 = camera;
		gui.gameTime = gameTime;
		gui.heart1 = Obj("heart1", null, -7.5f, 4.5f, "heart");
		gui.heart2 = Obj("heart2", null, -7, 4.5f, "heart");
		gui.heart3 = Obj("heart3", null, -6.5f, 4.5f, "heart");
		gui.line = Obj("line", null, 0, 4.5f, "line");
		gui.moko = Obj("marker", null, -0.73f, 4.5f, "marker");
		gui.gaugeBurger = Obj("gaugeBurger", null, 7, 2.5f, "gauge");
		gui.stopwatch = Add<TextMesh>("stopwatch", null, 3, 4.5f);
		gui.bonus = Add<TextMesh>("bonus", null, 5, 4.5f);
		gui.bonusGB = Add<TextMesh>("bonusGB", null, 6, 4.5f);
		gui.countdownMask = Obj("countdownMask", null, 0, 0, "mask", -1);
		gui.countdownText = Add<TextMesh>("countdownText", null, 0, 0);
		gui.pauseBtn = Button("pauseBtn", null, 7.5f, 4.5f, -1);
		gui.pauseBox = Hide(Obj("pauseBox", null, 0, 0, "pauseBox", -2));
		// A child's world z is its parent's plus its own, so resume and home at local z 0 inside
		// pauseBox end up at z = -2, in front of the pause button at -1.
		gui.resume = Button("resume", gui.pauseBox, -1, 0, 0);
		gui.home = Button("home", gui.pauseBox, 1, 0, 0);
		gui.popUpScore = Hide(Obj("popUpScore", null, 0, 0));
		GameObject scorePopUp = Anim(Obj("PopUp", gui.popUpScore, 0, 0, "popUpScore", -2), "PopUp", 0.5f);
		for (int i = 1; i <= 3; i++) Obj("Star" + i, scorePopUp, i - 2, 1, "darkStar");
		gui.score = Add<exSpriteFont>("score", scorePopUp, 0, 0);
		gui.back1 = Button("back1", scorePopUp, 0, -1.5f, 0);
		gui.popUpDead = Hide(Obj("popUpDead", null, 0, 0));
		gui.back2 = Button("back2", Anim(Obj("PopUp", gui.popUpDead, 0, 0, "popUpDead", -2), "PopUp", 0.5f), 0, -1.5f, 0);
		// BGM has its own AudioSource holding the bgm clip; the stub's Play prints sound: bgm.
		gui.BGM = Add<AudioSource>("BGM", null, 0, 0);
		gui.BGM.clip = Clip("bgm");
		gui.lightStar = Tex("lightStar");
	}
}
