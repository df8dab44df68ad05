// What each level's scene holds: its objects, the scripts on them with their fields wired, and the prefabs
// that the scripts instantiate. Art and sounds are blank placeholders with names.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Register only stores one builder per level name in Engine.levels. A level's objects are made
/// when its builder is called, and every object a builder creates, prefabs included, joins
/// Engine.objects through the GameObject constructor.
/// </summary>
public static class Levels {
	/// <summary>
	/// Set by each level's builder just before build runs, so Drive, which is only called from
	/// inside a builder, wires the camera of the level being built.
	/// </summary>
	static Camera cam;
	/// <summary>
	/// Shared by the player's car and every Body, so all vehicle, cop and construction prefabs get
	/// the same collider box.
	/// </summary>
	static readonly Vector3 carSize = new Vector3(1.4f, 1, 3);

	public static void Register() {
		Level("logo", () => {
			logo l = Add<logo>("logo");
			l.scoreText = Add<GUIText>("loadText");
			// Box coordinates are screen pixels, since the stub Camera maps a screen point
			// straight onto world x-y. This 800 by 480 box centred at 400,240 covers the whole 800
			// by 480 screen.
			l.bg = Box("resultBG", 400, 240, 800, 480);
		});
		Level("menu", () => {
			menu m = Add<menu>("menu");
			m.Sound = Sound();
			m.SoundBtn = m.Sound.guiTexture;
			m.Pause = Pause();
			Box("play", 400, 240, 200, 80);
		});
		Level("selectWay", () => {
			Add<SelectWay>("selectWay");
			// These names must match the ones SelectWay compares. At width 200, the two boxes take
			// x 150 to 350 and 450 to 650, so they never overlap.
			Box("oneWay", 250, 240, 200, 80);
			Box("twoWay", 550, 240, 200, 80);
		});
		Level("selectBg", () => {
			Add<SelectBg>("selectBg");
			// These names are both the ones SelectBg accepts and the level names it loads.
			Box("level1", 250, 240, 200, 80);
			Box("level2", 550, 240, 200, 80);
		});
		Level("level1", () => Drive("background1"));
		Level("level2", () => Drive("background2"));
		Level("gameOver", () => {
			gameOver g = Add<gameOver>("gameOver");
			g.scoreText = Add<GUIText>("scoreText");
			g.kmText = Add<GUIText>("kmText");
			g.Sound = Sound();
			g.SoundBtn = g.Sound.guiTexture;
			g.Pause = Pause();
			g.Home = Home();
			g.contShort = Mat("contShort");
			g.cont = Mat("cont");
			g.adver = Add<DynamicAds>("adver");
			g.replayBtn = Box("replayBtn", 200, 200, 160, 60);
			Box("SelectLevel", 400, 200, 160, 60);
			Box("SelectBg", 600, 200, 160, 60);
			g.bg = Box("continue", 400, 300, 160, 60);
			g.bg.AddComponent<Renderer>();
		});
	}

	// Every level has a camera.
	static void Level(string name, Action build) {
		Engine.levels[name] = () => {
			cam = Add<Camera>("Main Camera");
			// At z -10 the camera's rays start in front of the boxes at z 0 and travel along +z
			// toward them.
			cam.transform.position = new Vector3(0, 0, -10);
			build();
		};
	}

	static void Drive(string background) {
		GameObject car = new GameObject("car") { tag = "Player" };
		car.transform.position = new Vector3(-0.6561819f, 0, 0);
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>().size = carSize;
		carControlerSec c = car.AddComponent<carControlerSec>();
		c.boundary = new Boundary { xMin = -7.5f, xMax = 7.5f };
		c.mainCam = cam;
		c.roadObject = Add<roadMoving>("Road").gameObject;
		c.bg = Add<Renderer>("background").gameObject;
		c.bg.renderer.material = Mat(background);
		c.leftArrow = Gui("leftArrow", new Rect(10, 40, 100, 70));
		c.rightArrow = Gui("rightArrow", new Rect(120, 40, 100, 70));
		c.accBtn = Gui("accBtn", new Rect(510, 40, 140, 70));
		// An empty Rect is never hit: with width 0, Rect.Contains would need x >= 0 and x < 0 at
		// once, so HitTest is always false. The same holds for the Sound, Home and Pause textures.
		c.deaccBtn = Gui("deaccBtn", new Rect());
		c.Sound = Sound();
		c.SoundBtn = c.Sound.guiTexture;
		c.Pause = Pause();
		c.Home = Home();
		c.scoreText = Add<GUIText>("scoreText");
		c.kmText = Add<GUIText>("kmText");
		Add<topBelt>("topBelt").gameObject.AddComponent<GUITexture>().texture = Tex("topBelt");
		Add<instructions>("instructions").gameObject.AddComponent<GUITexture>().texture = Tex("instructions");

		c.yellowOn = Mat("yellowOn");
		c.yellowOff = Mat("yellowOff");
		c.redOn = Mat("redOn");
		c.redOff = Mat("redOff");
		c.yellowLightLeft = Light("yellowLightLeft", c.yellowOff);
		c.yellowLightRight = Light("yellowLightRight", c.yellowOff);
		c.redLightLeft = Light("redLightLeft", c.redOff);
		c.redLightRight = Light("redLightRight", c.redOff);

		// prefabs
		c.gameObjArray = Enumerable.Range(1, 4).Select(i => Vehicle("vehicle" + i, false, c)).ToArray();
		// Gives 32 entries. Indices 0 to 27 cycle the four same-way prefabs seven times (i % 4
		// gives 0,1,2,3,0,...), so the same objects repeat rather than copies; 28 to 31 are the
		// four oncoming prefabs.
		c.gObjTwowayArray = Enumerable.Range(0, 28).Select(i => c.gameObjArray[i % 4])
			.Concat(Enumerable.Range(1, 4).Select(i => Vehicle("oncoming" + i, true, c))).ToArray();
		c.comboText = Prefab(Add<comboText>("comboText").gameObject);
		c.comboText.AddComponent<GUIText>();
		c.vanRay = Prefab(new GameObject("vanRay"));
		c.closeLane = Prefab(new GameObject("closeLane"));
		c.copCar = Body("copCar");
		c.copCar.AddComponent<copchase>();
		c.cunstructionZone = Body("cunstructionZone");
		c.cunstructionZone.AddComponent<cunCone>();
		c.cunstructionZone.AddComponent<copchase>();
	}

	// A vehicle with its blinkers; the oncoming ones drive the other way.
	static GameObject Vehicle(string name, bool oncoming, carControlerSec c) {
		GameObject v = Body(name);
		v.tag = "vehicle";
		v.GetComponent<Collider>().name = "col";
		// dynamic lets one set of assignments serve both script types, which share these field
		// names. Each name is bound at run time, so a field missing from either type throws then,
		// not at compile time.
		dynamic s = oncoming ? v.AddComponent<vehicleScriptOpp>() : v.AddComponent<vehicleScript>();
		s.yellowOn = c.yellowOn;
		s.yellowOff = c.yellowOff;
		// Each vehicle gets its own pair of blinker objects, marked as prefabs; they are separate
		// GameObjects, not components of the vehicle.
		s.yellowLightLeft = Prefab(Light(name + " yellowLightLeft", c.yellowOff));
		s.yellowLightRight = Prefab(Light(name + " yellowLightRight", c.yellowOff));
		return v;
	}

	static GameObject Body(string name) {
		GameObject o = Prefab(new GameObject(name));
		o.AddComponent<Rigidbody>();
		o.AddComponent<Collider>().size = carSize;
		return o;
	}

	static soundBtn Sound() {
		soundBtn s = Gui("SoundBtn", new Rect()).gameObject.AddComponent<soundBtn>();
		s.gameObject.AddComponent<AudioSource>();
		s.soundOn = Tex("soundOn");
		s.soundOff = Tex("soundOff");
		s.soundMusic = new[] { "gameplay", "accident", "turn", "police", "menu" }.Select(n => new AudioClip { name = n }).ToArray();
		return s;
	}

	static GUITexture Pause() {
		pauseUnpause p = Add<pauseUnpause>("Pause");
		p.pause = Tex("pause");
		p.play = Tex("play");
		GUITexture t = p.gameObject.AddComponent<GUITexture>();
		t.texture = p.pause;
		return t;
	}

	static GUITexture Home() {
		GUITexture t = Gui("Home", new Rect());
		t.gameObject.AddComponent<goMenu>();
		return t;
	}

	/// <summary>
	/// Every object made here is live in the scene at once, because the GameObject constructor adds
	/// it to Engine.objects.
	/// </summary>
	static T Add<T>(string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

	/// <summary>
	/// Collider.Holds reaches half the size each way, inclusive, so Box("oneWay", 250, 240, 200,
	/// 80) answers points at x 150 to 350 and y 200 to 280.
	/// </summary>
	static GameObject Box(string name, float x, float y, float width, float height) {
		Collider c = Add<Collider>(name);
		c.transform.position = new Vector3(x, y, 0);
		c.size = new Vector3(width, height, 1);
		return c.gameObject;
	}

	static GUITexture Gui(string name, Rect rect) {
		GUITexture t = Add<GUITexture>(name);
		t.pixelInset = rect;
		t.texture = Tex(name);
		return t;
	}

	static GameObject Light(string name, Material off) {
		Renderer r = Add<Renderer>(name);
		r.material = off;
		return r.gameObject;
	}

	/// <summary>
	/// Only sets the flag; the object is already in Engine.objects, added by its constructor.
	/// </summary>
	static GameObject Prefab(GameObject o) {
		o.isPrefab = true;
		return o;
	}

	static Material Mat(string name) { return new Material { name = name }; }
	static Texture Tex(string name) { return new Texture { name = name }; }
}
