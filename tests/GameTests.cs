/*
 * xUnit tests drive the game scripts through the engine stub: each test builds a small scene in
 * code, steps frames with Engine.Step and checks positions, velocities, preferences, drawn GUI
 * labels and loaded levels. The stub's scene, input and time are static, and so are several game
 * flags, so the constructor resets the engine, points PlayerPrefs at a fresh temporary file and
 * clears those flags before every test. Tests that load levels set Engine.build, which the stub
 * calls after clearing the old scene; the others place objects directly and step. Parallel runs
 * are switched off for the assembly because every test shares that one static state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Engine.Reset also clears the scene, build, input, coroutines and contacts, and restores
	/// gravity, time scale, the 800 × 600 window and the Windows platform.
	/// </summary>
	public GameTests() {
		Engine.Reset(Path.GetTempFileName());
		MainMenu.menu = MainMenu.skip = MainScript.death = Plattform.planet = false;
		MainScript.target = Vector3.zero;
	}

	static GameObject Make(string name, float x, float y, params Type[] types) {
		GameObject g = new GameObject(name, types);
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// Width scales x only, so Box("lava", 0, 0, 6) spans x -3..3, y -0.5..0.5 and z -0.5..0.5 for
	/// the stub's overlap tests and rays.
	/// </summary>
	static GameObject Box(string name, float x, float y, float width, params Type[] types) {
		GameObject g = Make(name, x, y, types);
		g.AddComponent<Collider>();
		g.transform.localScale = new Vector3(width, 1, 1);
		return g;
	}

	/// <summary>
	/// The object is named after the script type, so GameObject.Find("Quit") looks for the Quit
	/// button; the Renderer gives the script a material whose colour tests can read.
	/// </summary>
	static T Button<T>(float x, float y) where T : Component {
		return Box(typeof(T).Name, x, y, 2, typeof(Renderer)).AddComponent<T>();
	}

	/// <summary>
	/// Taken out of the scene list, so it gets no frames, physics or Find lookups and only serves
	/// to be copied; copies are named with "(Clone)".
	/// </summary>
	static GameObject Prefab(string name) {
		GameObject g = Make(name, 0, 0);
		GameObject.scene.Remove(g);
		return g;
	}

	/// <summary>
	/// The Rigidbody lets the ball fall and, in the stub, start contacts with static boxes, which
	/// need at least one rigidbody in the pair.
	/// </summary>
	static MainScript Ball(float x, float y) {
		GameObject g = Box("ball", x, y, 0.5f, typeof(Rigidbody), typeof(TrailRenderer), typeof(ParticleEmitter));
		g.tag = "Player";
		g.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		MainScript ball = g.AddComponent<MainScript>();
		ball.trail = g.GetComponent<TrailRenderer>();
		ball.eremitter = g.particleEmitter;
		return ball;
	}

	/// <summary>
	/// At z -10 the stub's rays start in front of objects at z 0; at x, y 0 the screen centre maps
	/// to the world origin.
	/// </summary>
	static Camera MainCamera() {
		GameObject g = Make("camera", 0, 0, typeof(Camera));
		g.tag = "MainCamera";
		g.transform.position = new Vector3(0, 0, -10);
		return g.camera;
	}

	static GameObject Menu() {
		MainMenu menu = Make("menu", 0, 0).AddComponent<MainMenu>();
		menu.music = Prefab("Music");
		return menu.gameObject;
	}

	static void Frames(int n) {
		for (int i = 0; i < n; i++) Engine.Step();
	}

	/// <summary>
	/// Steps at most 400 frames (8 seconds of stub time at time scale 1) and stops as soon as done
	/// holds; the final assert makes a condition that never comes true fail instead of looping.
	/// </summary>
	static void Until(Func<bool> done) {
		for (int i = 0; i < 400 && !done(); i++) Engine.Step();
		Assert.True(done());
	}

	/// <summary>
	/// Inverse of Camera.ScreenToWorldPoint for a camera at x, y 0, which shows ten world units
	/// over the screen height: at 800 × 600 the world point (3, 0) becomes pixel (580, 300).
	/// </summary>
	static void MouseAt(float x, float y) {
		Input.mousePosition = new Vector3(x * Screen.height / 10 + Screen.width / 2, y * Screen.height / 10 + Screen.height / 2, 0);
	}

	static void Click() {
		Input.click = true;
		Engine.Step();
	}

	/// <summary>
	/// Uses the rect drawn in the previous OnGUI; GUI y runs down from the top while mouse y runs
	/// up, so Screen.height - r.y - 1 lands one pixel inside the control's top-left corner, and one
	/// more plain step follows the click.
	/// </summary>
	static void ClickGui(string text) {
		Rect r = GUI.drawn.Find(c => c.text == text).rect;
		Input.mousePosition = new Vector3(r.x + 1, Screen.height - r.y - 1, 0);
		Click();
		Engine.Step();
	}

	static bool Drawn(string text) {
		return GUI.drawn.Exists(c => c.text == text);
	}

	static void Near(Vector3 expected, Vector3 actual) {
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
	}

	/// <summary>
	/// For a turn about z alone the quaternion is (0, 0, sin a/2, cos a/2), so atan2(z, w) is a/2
	/// in radians and 360/π turns it into a in degrees: Rotate(0, 0, 30) gives z 0.2588, w 0.9659
	/// and 30.
	/// </summary>
	static float Angle(Transform t) {
		return (float)(Math.Atan2(t.rotation.z, t.rotation.w) * 360 / Math.PI);
	}

	[Fact]
	public void LicenceGateAsksForAKeyAndRefusesAWrongOne() {
		// prompt is rebound on each load of level 2, which is how a reload is detected below.
		typeinkey prompt = null;
		Engine.build = () => {
			if (Application.loadedLevel == 0) Make("gate", 0, 0, typeof(key));
			if (Application.loadedLevel != 2) return;
			MainCamera();
			prompt = Make("prompt", 0, 0).AddComponent<typeinkey>();
			prompt.writer = Make("writer", 0, 0).transform;
			Button<ResetGameButton>(0, -3);
		};
		// LoadLevel only records the level; within two steps level 0 is built with the key script
		// and level 2 has been loaded without any input.
		Application.LoadLevel(0);
		Frames(2);
		Assert.Equal(2, Application.loadedLevel);
		// The stub's text fields append the frame's typed text, so the next frame puts these nine
		// digits into the prompt's field.
		Input.inputString = "123456789";
		Frames(1);
		ClickGui("enter");
		Assert.True(Drawn("pleas wait"));
		typeinkey first = prompt;
		// The key is refused: the game returns to level 0, this typeinkey's keystring ends empty
		// and no cdkey preference is stored.
		Until(() => Application.loadedLevel == 0);
		Assert.Equal("", first.keystring);
		Assert.False(PlayerPrefs.HasKey("cdkey"));
		Frames(2);
		// Entering with nothing typed stays on level 2 and asks for a key.
		ClickGui("enter");
		Assert.True(Application.loadedLevel == 2 && Drawn("enter your key here"));
		// Clicking the ResetGameButton at (0, -3) reloads level 2, shown by a new typeinkey while
		// the level number stays 2.
		MouseAt(0, -3);
		Click();
		Frames(1);
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotSame(first, prompt);
		// The d key quits, still without storing a cdkey.
		Input.keys.Add("d");
		Frames(1);
		Assert.True(Application.hasQuit);
		Assert.False(PlayerPrefs.HasKey("cdkey"));
	}

	[Fact]
	public void MainMenuSetsTheScreenMakesOneMusicAndLeavesOnceTheBallPasses() {
		MainScript ball = null;
		Menu intro = null;
		// The build runs on every load of level 0, so the second load below rebuilds the ball,
		// menu and intro.
		Engine.build = () => {
			ball = Ball(-800, 2);
			Menu();
			intro = Make("intro", 0, 0).AddComponent<Menu>();
			intro.one = Make("one", 0, 0, typeof(Animation)).transform;
			intro.cams = new[] { Make("introcamera", 0, 0, typeof(Camera)).camera };
		};
		Application.LoadLevel(0);
		// No fullscreen preference was set, yet after three frames it reads 1 and the screen is at
		// 1920 × 1080, the largest entry of the stub's Screen.resolutions.
		Frames(3);
		Assert.Equal(1, PlayerPrefs.GetInt("fullscreen"));
		Assert.True(Screen.fullScreen && Screen.width == 1920 && Screen.height == 1080);
		// A click in the first frames does not start the intro animation; one after 200 more
		// frames does.
		Click();
		Assert.False(intro.one.animation.isPlaying);
		Frames(200);
		Click();
		Assert.True(intro.one.animation.isPlaying);
		Assert.NotNull(GameObject.Find("menu"));
		// Putting the ball at x 0 removes the menu object within two frames.
		ball.transform.position = new Vector3(0, 2, 0);
		Frames(2);
		Assert.Null(GameObject.Find("menu"));
		PlayerPrefs.SetInt("fullscreen", 0);
		Application.LoadLevel(0);
		Frames(3);
		Assert.True(!Screen.fullScreen && Screen.width == 800 && Screen.height == 600);
		// After two loads exactly one Music(Clone) exists, and the rebuilt intro and its camera
		// are gone within three frames of the second load.
		Assert.Single(GameObject.scene, g => g.name == "Music(Clone)");
		Assert.True(GameObject.Find("intro") == null && GameObject.Find("introcamera") == null);
	}

	[Fact]
	public void NewGameClearsTheCheckpointAndDropsTheBall() {
		// A saved checkpoint is set up so the test can see New Game clear it.
		PlayerPrefs.SetFloat("checkpointx", 50);
		PlayerPrefs.SetFloat("checkpointy", 7);
		Camera camera = MainCamera();
		GameObject menu = Menu();
		menu.GetComponent<MainMenu>().cam = camera;
		Button<MenuClickRaycaster>(0, 0).menu = menu;
		MainScript ball = Ball(-800, 0);
		Frames(3);
		MouseAt(0, 0);
		// The click hits the MenuClickRaycaster box at the origin: checkpointx becomes 0,
		// checkpointy 5, and the menu camera is switched off.
		Click();
		Assert.Equal(0, PlayerPrefs.GetFloat("checkpointx"));
		Assert.Equal(5, PlayerPrefs.GetFloat("checkpointy"));
		Assert.False(camera.enabled);
		Frames(2);
		// The ball is placed at (-4.5, 3.9), held there for 20 more frames, then falls while
		// moving right at 1 with a trail time of 5.
		Near(new Vector3(-4.5f, 3.9f, 0), ball.transform.position);
		Frames(20);
		Near(new Vector3(-4.5f, 3.9f, 0), ball.transform.position);
		Frames(10);
		Assert.True(ball.transform.position.y < 3.9f);
		Assert.Equal(1, ball.rigidbody.velocity.x);
		Assert.Equal(5, ball.trail.time);
	}

	[Fact]
	public void ContinueStartsLeftOfTheSavedCheckpointAndIsGreyWithoutOne() {
		PlayerPrefs.SetFloat("checkpointx", 50);
		PlayerPrefs.SetFloat("checkpointy", 7);
		MainCamera();
		Button<Checkpoint>(0, 0).menu = Menu();
		MainScript ball = Ball(-800, 0);
		Frames(3);
		MouseAt(0, 0);
		Click();
		Frames(2);
		// The ball starts one unit left of and 0.1 below the saved checkpoint: (50 - 1, 7 - 0.1) =
		// (49, 6.9).
		Near(new Vector3(49, 6.9f, 0), ball.transform.position);
		// A checkpointx of 0 means no checkpoint, so a new Continue button drops its collider and
		// turns grey: Lerp(grey, white, 0.1) is 0.5 + 0.5 × 0.1 = 0.55 per channel.
		PlayerPrefs.SetFloat("checkpointx", 0);
		Checkpoint grey = Button<Checkpoint>(0, 3);
		grey.menu = Menu();
		Frames(2);
		Assert.Null(grey.collider);
		Assert.Equal(Color.Lerp(Color.grey, Color.white, 0.1f), grey.renderer.material.color);
		// With no collider the stub's ray finds nothing at (0, 3), and MainMenu.menu stays true.
		MouseAt(0, 3);
		Click();
		Assert.True(MainMenu.menu);
	}

	[Fact]
	public void MenuButtonsQuitLoadTheirLevelsAndLightUpUnderTheMouse() {
		Renderer browser = null, user = null;
		Engine.build = () => {
			MainCamera();
			Button<Quit>(-3, 0);
			browser = Button<BrowserMenuButton>(0, 0).renderer;
			user = Button<userlevelbutton>(3, 0).renderer;
		};
		// build is called once by hand here and again by the stub after each named load, which
		// rebinds browser and user to fresh buttons.
		Engine.build();
		Frames(1);
		// The default mouse position (400, 300) is the screen centre, over the browser button at
		// the origin: gray marks the button under the mouse and black the others.
		Assert.Equal(Color.gray, browser.material.color);
		MouseAt(3, 0);
		Frames(1);
		Assert.Equal(Color.black, browser.material.color);
		Assert.Equal(Color.gray, user.material.color);
		Click();
		// A load by name sets loadedLevelName and, in the stub, a loadedLevel of -1.
		Assert.Equal("userlevels", Application.loadedLevelName);
		MouseAt(0, 0);
		Click();
		Assert.Equal("browser", Application.loadedLevelName);
		MouseAt(-3, 0);
		Click();
		Assert.True(Application.hasQuit);
		// With build cleared the next load leaves an empty scene; ClickToStart needs no collider,
		// and loadedLevel going from -1 back to 0 shows the click loaded level 0.
		Engine.build = null;
		Make("start", 0, 0, typeof(ClickToStart));
		Click();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void IPhoneTouchClicksThroughTheRayAndHasNoQuitButton() {
		Application.platform = RuntimePlatform.IPhonePlayer;
		MainScript.target = new Vector3(-800, 0, 0);
		MenuClickRaycaster button = Button<MenuClickRaycaster>(0, 0);
		button.menu = Menu();
		button.menucam = MainCamera();
		Button<Quit>(-3, 0);
		// Two frames with the mouse over nothing, then one over the button without a click:
		// MainMenu.menu is still true, so hovering alone does not start the game, and no Quit
		// button is left on the iPhone.
		MouseAt(3, 3);
		Frames(2);
		MouseAt(0, 0);
		Frames(1);
		Assert.True(MainMenu.menu);
		Assert.Null(GameObject.Find("Quit"));
		// The click's ray hits the button and leaves the menu.
		Click();
		Assert.False(MainMenu.menu);
	}

	[Fact]
	public void BallSteersBouncesOnAPlatformAndTheCameraFollows() {
		MainScript ball = Ball(0, 2);
		Box("start", -4.5f, 2, 6).AddComponent<Plattform>().Player = ball.transform;
		Transform camera = Make("camera", 0, 0, typeof(Cam)).transform;
		Frames(2);
		// (target.x - 2400) / 4 equals (target.x + 3 × -800) / 4, the quarter-step rule checked at
		// the end applied from x -800; one frame later the camera is exactly on target.x.
		Assert.Equal((MainScript.target.x - 2400) / 4, camera.position.x, 3);
		Frames(1);
		Assert.Equal(MainScript.target.x, camera.position.x);
		// 100 pixels right of the screen centre; once the ball moves, its first bounce is 8 up and
		// the next frame's x speed is 3.75.
		Input.mousePosition = new Vector3(500, 300, 0);
		Until(() => ball.move);
		Assert.Equal(8, ball.rigidbody.velocity.y);
		Frames(1);
		Assert.Equal(3.75f, ball.rigidbody.velocity.x);
		float x = camera.position.x;
		Frames(1);
		// Each frame the camera moves a quarter of the way to target.x: new = (target + 3 × old) /
		// 4.
		Assert.Equal((MainScript.target.x + 3 * x) / 4, camera.position.x, 3);
	}

	[Fact]
	public void SteeringIsCappedAtFourAndBouncesFiveWhileNotMoving() {
		MainScript ball = Ball(0, 0);
		Box("floor", -4.5f, 2, 6);
		// While the ball is not moving its bounces are 5.
		Until(() => ball.rigidbody.velocity.y == 5);
		ball.move = true;
		// The mouse at the right edge (800) and then the left edge (0) gives x speeds of exactly 4
		// and -4, the cap.
		Input.mousePosition = new Vector3(800, 300, 0);
		Frames(1);
		Assert.Equal(4, ball.rigidbody.velocity.x);
		Input.mousePosition = new Vector3(0, 300, 0);
		Frames(1);
		Assert.Equal(-4, ball.rigidbody.velocity.x);
	}

	[Fact]
	public void TouchingACheckPlatformSavesTheCheckpoint() {
		// Set by hand, since no load runs here and Reset leaves loadedLevel at 0.
		Application.loadedLevel = 1;
		MainScript ball = Ball(0, 2);
		Plattform first = Box("first", 0, 0, 6).AddComponent<Plattform>();
		Plattform under = Box("under", -20, 0, 6).AddComponent<Plattform>();
		Plattform planet = Box("planet", 20, 0, 6).AddComponent<Plattform>();
		foreach (Plattform p in new[] { first, under, planet }) {
			p.gameObject.tag = "Check";
			p.Player = ball.transform;
		}
		Transform tail = Make("tail", 2, 0, typeof(Schweif)).transform;
		tail.parent = first.transform;
		first.send = Make("sender", 0, 9, typeof(Trail), typeof(Animation)).transform;
		under.overheat = true;
		planet.isplanet = true;
		planet.target = new Vector3(7, 7, 0);
		Transform spike = Make("spike", 30, 9, typeof(planetspike)).transform;
		CheckpointManager manager = Make("manager", 0, 0).AddComponent<CheckpointManager>();
		// The saved checkpoint is (0, 4), 4 above the first platform at y 0.
		Until(() => PlayerPrefs.GetFloat("checkpointy") == 4);
		Assert.Equal(new Vector3(0, 4, 0), ball.checkpoint);
		Assert.True(first.send.animation.isPlaying);
		// The manager lists the check platforms in order of x: -20, 0, 20.
		Assert.Equal(new[] { under.gameObject, first.gameObject, planet.gameObject }, manager.points);
		Frames(10);
		// The tail, a child of first, sinks below 0 within ten frames and is later destroyed.
		Assert.True(tail.position.y < 0);
		Until(() => !tail);
		// At y 0.5 the ball's box (0.25..0.75) overlaps the platform's (-0.5..0.5), so contact
		// starts in the next physics step; on the overheated platform the checkpoint is saved 4
		// below, at -4.
		ball.transform.position = new Vector3(-20, 0.5f, 0);
		Frames(1);
		Assert.Equal(-4, PlayerPrefs.GetFloat("checkpointy"));
		// On the planet platform the saved x is its target's 7, and the spike gains a rigidbody
		// and falls from y 9.
		ball.transform.position = new Vector3(20, 0.5f, 0);
		Frames(6);
		Assert.Equal(7, PlayerPrefs.GetFloat("checkpointx"));
		Assert.True(spike.rigidbody && spike.position.y < 9);
	}

	[Fact]
	public void DeathResetsTheLevelAndReturnsTheBallToItsCheckpoint() {
		Application.loadedLevel = 1;
		Transform cosmos = Make("cosmos", 0, 0, typeof(Reciver)).transform;
		MainScript ball = Ball(0, 3);
		ball.transform.parent = cosmos;
		Box("lava", 0, 0, 6).tag = "Respawn";
		Part part = Make("part", 0, 0).AddComponent<Part>();
		part.transform.parent = cosmos;
		// The section at x 50 lies inside the Part's range of -100..100, so it stays in the scene.
		part.min = -100;
		part.max = 100;
		part.part = Make("section", 50, 0).transform;
		GameObject brick = Box("brick", 50, 5, 1, typeof(Rigidbody), typeof(BrickBody));
		brick.rigidbody.useGravity = false;
		brick.transform.parent = part.part;
		Transform wheel = Make("wheel", 60, 0, typeof(reserrot)).transform;
		wheel.parent = cosmos;
		GameObject tool = Make("tool", 70, 0, typeof(reserrot));
		tool.tag = "editor";
		Respawning circler = Make("circler", 0, 10).AddComponent<Respawning>();
		Frames(3);
		// These changes to the brick, the wheel, the editor-tagged tool and the button colour must
		// all be undone by the death.
		brick.transform.position = new Vector3(55, 9, 0);
		wheel.Rotate(0, 0, 30);
		tool.transform.Rotate(0, 0, 30);
		MainScript.button = "blue";
		// While dying the ball has no collider, gravity, movement or trail.
		Until(() => ball.eremitter.maxEmission == 200);
		Assert.False(ball.collider.enabled || ball.rigidbody.useGravity || ball.move || ball.trail.time != 0);
		Assert.Equal(new Vector3(50, 5, 0), brick.transform.position);
		Assert.Equal(Quaternion.identity, wheel.rotation);
		Assert.Equal(Quaternion.identity, tool.transform.rotation);
		Frames(10);
		Assert.Equal(30, brick.rigidbody.mass);
		// Ten frames later the brick's mass is 30, and the circler, dying too, is within 1.5 of
		// MainScript.target.
		Assert.True(circler.death && Vector3.Distance(circler.transform.position, MainScript.target) < 1.5f);
		Until(() => !MainScript.death);
		// When death ends, the ball is within 0.4 of its checkpoint with collider, gravity,
		// movement and trail back.
		Assert.True(Vector3.Distance(ball.transform.position, ball.checkpoint) < 0.4f);
		Assert.True(ball.collider.enabled && ball.rigidbody.useGravity && ball.move);
		Assert.True(ball.trail.time == 5 && ball.eremitter.maxEmission == 0 && MainScript.button == "red");
	}

	[Fact]
	public void DeathPastTheEndReturnsToTheStartAtReducedSpeed() {
		MainScript ball = Ball(0, 0);
		Frames(30);
		// The lava is placed beyond x 3140 only after the ball has had 30 frames.
		Box("lava", 3140, 0, 6).tag = "Respawn";
		ball.transform.position = new Vector3(3140, 0.7f, 0);
		Until(() => ball.tostart);
		Near(new Vector3(-4.5f, 4, 0), ball.checkpoint);
		// The ball heads back to the start at (-4.5, 4), with 0.45 of the remaining x gap as its x
		// speed.
		Assert.Equal((ball.checkpoint.x - ball.transform.position.x) * 0.45f, ball.rigidbody.velocity.x, 3);
	}

	[Fact]
	public void PartKeepsItsSectionOnlyWhileTheBallIsInRange() {
		Part part = Make("part", 0, 0).AddComponent<Part>();
		part.min = 0;
		part.max = 10;
		part.part = Make("section", 0, 0).transform;
		// placehold stays outside the scene and is only copied.
		part.placehold = Prefab("section").transform;
		MainScript.target = new Vector3(5, 0, 0);
		Frames(1);
		Assert.NotNull(GameObject.Find("section"));
		MainScript.target = new Vector3(20, 0, 0);
		Frames(1);
		// With target 20, outside 0..10, the section is removed; on return a copy of placehold,
		// section(Clone), becomes part.part.
		Assert.Null(GameObject.Find("section"));
		MainScript.target = new Vector3(5, 0, 0);
		Frames(1);
		Assert.Same(GameObject.Find("section(Clone)"), part.part.gameObject);
	}

	[Fact]
	public void ColourButtonsSwitchTheBlocks() {
		Application.loadedLevel = 1;
		MainScript ball = Ball(0, 0);
		Box("blue", 0, 0, 2, typeof(blueButton)).collider.isTrigger = true;
		Box("red", 10, 0, 2, typeof(RedButton)).collider.isTrigger = true;
		Transform red = Make("redblock", 0, 20, typeof(Red)).transform;
		Transform blue = Make("blueblock", 5, 20, typeof(Blue)).transform;
		// The ball starts inside the blue trigger, which sends the red block to z 3 and brings the
		// blue one to z 0; on the red trigger the two swap.
		Frames(5);
		Assert.True(MainScript.button == "blue" && red.position.z == 3 && blue.position.z == 0);
		ball.transform.position = new Vector3(10, 0, 0);
		Frames(2);
		Assert.True(MainScript.button == "red" && red.position.z == 0 && blue.position.z == 3);
	}

	[Fact]
	public void GravityZoneTurnsGravityUpOnlyWhileThePlayerStays() {
		Application.loadedLevel = 1;
		MainScript ball = Ball(0, 3);
		GameObject zone = Box("zone", 0, 3, 4, typeof(gravity));
		zone.transform.localScale = new Vector3(4, 4, 1);
		zone.collider.isTrigger = true;
		// The ceiling spans y 5..6, just above the 4 × 4 trigger zone (y 1..5).
		Box("ceiling", 0, 5.5f, 4);
		Until(() => ball.rigidbody.velocity.y == -8);
		// Moving the zone away ends the trigger; after two frames one step changes velocity by
		// -9.8 × 0.02 = -0.196, and Physics.gravity is back to (0, -9.8, 0).
		zone.transform.position = new Vector3(100, 0, 0);
		Frames(2);
		float speed = ball.rigidbody.velocity.y;
		Frames(1);
		Assert.Equal(speed - 0.196f, ball.rigidbody.velocity.y, 3);
		Assert.Equal(new Vector3(0, -9.8f, 0), Physics.gravity);
	}

	[Fact]
	public void LevelPiecesMoveTurnGrowAndReact() {
		Application.loadedLevel = 1;
		Ball(5, 10);
		moving mover = Make("mover", 0, -20).AddComponent<moving>();
		mover.end = new Vector3(10, 0, 0);
		Transform turn = Make("turn", 0, -40, typeof(Rotate)).transform;
		Rotate back = Make("back", 0, -40).AddComponent<Rotate>();
		back.invert = true;
		Rotate fast = Make("fast", 0, -40).AddComponent<Rotate>();
		fast.fast = true;
		Transform slow = Make("slow", 0, -40, typeof(Rotateslow)).transform;
		GameObject cosmos = Make("cosmos", 0, -50, typeof(Reciver));
		Transform orbit = Make("orbit", 3, -50, typeof(rotatearound)).transform;
		orbit.parent = cosmos.transform;
		cosmos.SendMessage("cosmosplanet", cosmos.transform, SendMessageOptions.DontRequireReceiver);
		Transform climber = Make("climber", 20, 0, typeof(ClimbWalls)).transform;
		Transform big = Make("big", 0, 30, typeof(Big)).transform;
		Rigidbody jumper = Box("jumper", 40, 0, 1, typeof(Rigidbody), typeof(JumpPadCollision)).rigidbody;
		jumper.useGravity = false;
		Box("pad", 40, -0.5f, 1);
		GameObject door = Box("door", 60, 0, 1, typeof(Rigidbody), typeof(helpdooor));
		door.transform.Rotate(0, 0, 20);
		// The layer-11 key box overlaps the door, which then loses its rigidbody and its 20° turn.
		Box("key", 60, 0.5f, 1).layer = 11;
		SpinningBrick spinner = Box("spinner", 80, 0, 1, typeof(Rigidbody)).AddComponent<SpinningBrick>();
		spinner.rotate = true;
		Rigidbody still = Box("still", 100, 0, 1, typeof(Rigidbody), typeof(BrickBody)).rigidbody;
		Rigidbody pushed = Box("pushed", 103, 0, 1, typeof(Rigidbody), typeof(BrickBody)).rigidbody;
		bricktrigger trigger = Box("trigger", 110, 0, 1).AddComponent<bricktrigger>();
		trigger.collider.isTrigger = true;
		trigger.bricks = new[] { still.gameObject, pushed.gameObject };
		trigger.velocity = new Vector3(0, 5, 0);
		still.useGravity = pushed.useGravity = false;
		// Start runs in this frame; the checks below come after ten frames in all.
		Frames(1);
		// pushed is moved one unit before the runner box enters the trigger; only still then takes
		// the trigger's velocity and a mass of 300.
		pushed.transform.position = new Vector3(104, 0, 0);
		Box("runner", 110, 0, 1, typeof(Rigidbody));
		Frames(9);
		Near(new Vector3(0.15f, -20, 0), mover.transform.position);
		// After ten frames: 1.5° for Rotate, -1.5° inverted, -3° fast, 0.5° for Rotateslow and for
		// the orbiter, which keeps its 3-unit radius.
		Assert.Equal(1.5f, Angle(turn), 3);
		Assert.Equal(-1.5f, Angle(back.transform), 3);
		Assert.Equal(-3, Angle(fast.transform), 3);
		Assert.Equal(0.5f, Angle(slow), 3);
		Assert.Equal(0.5f, Angle(orbit), 3);
		Assert.Equal(3, Vector3.Distance(orbit.position, cosmos.transform.position), 3);
		Assert.Equal(0.15f, climber.position.y, 3);
		Assert.Equal(new Vector3(1.1f, 1.1f, 1.1f), big.localScale);
		Assert.Equal(13, jumper.velocity.y);
		Assert.True(door.rigidbody == null && door.transform.rotation.Equals(Quaternion.identity));
		Assert.NotEqual(0, Angle(spinner.transform));
		Assert.True(still.velocity == new Vector3(0, 5, 0) && still.mass == 300);
		Assert.Equal(Vector3.zero, pushed.velocity);
		// 660 more frames, 13.2 seconds of stub time, bring mover past x 9.5 with its event set.
		Frames(660);
		Assert.True(mover.@event && mover.transform.position.x > 9.5f);
	}

	[Fact]
	public void CoinsCountDownAndReleaseTheDoorOnce() {
		MainCamera();
		Counttext counter = Make("counter", 0, 0, typeof(Renderer), typeof(MeshFilter)).AddComponent<Counttext>();
		// numbers[i] is the mesh shown with i coins left, starting at numbers[3] for three coins.
		counter.NumberRenderer = counter.gameObject.GetComponent<MeshFilter>();
		counter.numbers = new[] { new Mesh(), new Mesh(), new Mesh(), new Mesh() };
		counter.things = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			counter.things[i] = Box("coin", i * 10, 0, 1, typeof(Point));
			counter.things[i].collider.isTrigger = true;
		}
		GameObject door = counter.door = Make("door", 0, 10);
		// The hand's rigidbody is what lets the stub report contacts with the coins; without
		// gravity it stays where it is put.
		Transform hand = Box("hand", 0, -10, 1, typeof(Rigidbody)).transform;
		hand.rigidbody.useGravity = false;
		Frames(1);
		Assert.Same(counter.numbers[3], counter.NumberRenderer.mesh);
		hand.position = new Vector3(0, 0, 0);
		Frames(2);
		Assert.Same(counter.numbers[2], counter.NumberRenderer.mesh);
		Assert.Null(door.rigidbody);
		hand.position = new Vector3(10, 0, 0);
		Frames(2);
		hand.position = new Vector3(20, 0, 0);
		Frames(2);
		Assert.Same(counter.numbers[0], counter.NumberRenderer.mesh);
		// The door gets a rigidbody only when the count reaches 0; once it is destroyed, no later
		// frame adds another.
		Assert.NotNull(door.rigidbody);
		UnityEngine.Object.Destroy(door.rigidbody);
		Frames(2);
		Assert.Null(door.rigidbody);
	}

	[Fact]
	public void AKeyPausesAndTheOptionWindowTogglesMusicAndResumes() {
		PlayerPrefs.SetInt("anti", 1);
		optionwindow options = Make("camera", 0, 0).AddComponent<optionwindow>();
		options.blender = new Material();
		Music music = Make("music", 0, 0).AddComponent<Music>();
		music.melo = music.drum = music.gameObject.AddComponent<AudioSource>();
		Frames(1);
		// An anti preference of 1 gives eight-fold antialiasing.
		Assert.Equal(8, QualitySettings.antiAliasing);
		Input.keys.Add("p");
		// p pauses: timeScale 0 stops fixed steps and physics in the stub, but Update and OnGUI
		// still run, so the menu window is drawn and can be clicked.
		Frames(1);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0.7f, options.blender.color.a);
		Assert.True(Drawn("Menu") && Drawn("back to game"));
		ClickGui("turn music off");
		Assert.True(PlayerPrefs.GetInt("music") == 0 && AudioListener.pause);
		ClickGui("turn music on");
		Assert.True(PlayerPrefs.GetInt("music") == 1 && !AudioListener.pause);
		ClickGui("back to game");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, options.blender.color.a);
		// p does nothing in the main menu, with target x at 3135.5, or on the iPhone.
		foreach (Action place in new Action[] {
			() => MainMenu.menu = true,
			() => MainScript.target = new Vector3(3135.5f, 0, 0),
			() => Application.platform = RuntimePlatform.IPhonePlayer }) {
			MainMenu.menu = false;
			MainScript.target = Vector3.zero;
			place();
			Input.keys.Add("p");
			Frames(1);
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void MusicPlaysTheMelodyOnlyInPlay() {
		MainMenu.menu = true;
		Music music = Make("music", 0, 0).AddComponent<Music>();
		music.melo = music.gameObject.AddComponent<AudioSource>();
		music.drum = music.gameObject.AddComponent<AudioSource>();
		Frames(1);
		// In the menu only the drum plays, at 0.65; in play only the melody; on death the drum
		// again.
		Assert.True(music.melo.volume == 0 && music.drum.volume == 0.65f);
		MainMenu.menu = false;
		Frames(12);
		Assert.True(music.melo.volume == 1 && music.drum.volume == 0);
		MainScript.death = true;
		Frames(12);
		Assert.True(music.melo.volume == 0 && music.drum.volume == 0.65f && AudioListener.volume == 1);
		Application.LoadLevel(11);
		Frames(13);
		// Loading level 11 removes every root object not passed to DontDestroyOnLoad, so music
		// surviving shows it was kept; there all sound is silenced, AudioListener.volume included.
		Assert.True(music && music.melo.volume == 0 && music.drum.volume == 0 && AudioListener.volume == 0);
	}

	[Fact]
	public void ScreenModeIsHeldToThePreference() {
		Make("screen", 0, 0, typeof(resolutioncontrol));
		// The frame after a resolution change keeps the fullscreen flag, stores it as the
		// preference and sets the size to 800 × 600 windowed or 1920 × 1080 fullscreen.
		Screen.SetResolution(1280, 720, false);
		Frames(1);
		Assert.True(Screen.width == 800 && Screen.height == 600 && PlayerPrefs.GetInt("fullscreen") == 0);
		Screen.SetResolution(1280, 720, true);
		Frames(1);
		Assert.True(Screen.width == 1920 && Screen.height == 1080 && PlayerPrefs.GetInt("fullscreen") == 1);
	}

	[Fact]
	public void SnowFallsOnlyInDecember() {
		GameObject flakes = Make("snow", 0, 0, typeof(ParticleEmitter), typeof(snow));
		snowcam camera = Make("camera", 10, 2, typeof(Camera)).AddComponent<snowcam>();
		camera.snow = flakes;
		camera.gray = Color.gray;
		Frames(2);
		// The result depends on the real month.
		bool december = DateTime.Now.Month == 12;
		Assert.Equal(december, flakes.particleEmitter.enabled);
		Assert.Equal(december, GameObject.Find("snow(Clone)") != null);
		if (!december) return;
		Transform made = GameObject.Find("snow(Clone)").transform;
		Assert.Equal(Color.gray, camera.camera.backgroundColor);
		// The copy sits at the camera's (10, 2, 0) + (0, 5, 8) and follows it without a frame,
		// because it is the camera's child, moved by the stub's position setter.
		Assert.Equal(new Vector3(10, 7, 8), made.position);
		camera.transform.position = new Vector3(20, 2, 0);
		Assert.Equal(new Vector3(20, 7, 8), made.position);
	}

	[Fact]
	public void CursorStandsWhereTheMouseRayHits() {
		courser cursor = Make("cursor", 0, 0).AddComponent<courser>();
		cursor.cam = MainCamera();
		Box("wall", 2, 1, 1);
		MouseAt(2, 1);
		Frames(1);
		// The ray starts at z -10 and meets the wall's front face, half its depth before z 0, at
		// -0.5; when the ray misses, the cursor stays put.
		Assert.Equal(new Vector3(2, 1, -0.5f), cursor.transform.position);
		MouseAt(-3, -3);
		Frames(1);
		Assert.Equal(new Vector3(2, 1, -0.5f), cursor.transform.position);
	}

	[Fact]
	public void TrailMovesToDepthZeroOnlyInTheWebPlayer() {
		Transform desktop = Make("desktop", 0, 0, typeof(trail)).transform;
		desktop.position = new Vector3(1, 2, 5);
		Frames(1);
		// Under the web player the trail goes to z 0; on the Windows player it keeps z 5.
		Application.platform = RuntimePlatform.WindowsWebPlayer;
		Transform web = Make("web", 0, 0, typeof(trail)).transform;
		web.position = new Vector3(1, 2, 5);
		Frames(1);
		Assert.Equal(5, desktop.position.z);
		Assert.Equal(new Vector3(1, 2, 0), web.position);
	}
}
