using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	public GameTests() {
		Engine.Reset(Path.GetTempFileName());
		MainMenu.menu = true;
		MainMenu.skip = false;
		MainScript.target = Vector3.zero;
		MainScript.death = false;
		Plattform.planet = false;
	}

	static GameObject Make(string name, float x, float y, params Type[] types) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		foreach (Type t in types) g.AddComponent(t);
		return g;
	}

	static GameObject Box(string name, float x, float y, float width, params Type[] types) {
		GameObject g = Make(name, x, y, types);
		g.AddComponent<Collider>();
		g.transform.localScale = new Vector3(width, 1, 1);
		return g;
	}

	static GameObject Prefab(string name, params Type[] types) {
		GameObject g = Make(name, 0, 0, types);
		GameObject.scene.Remove(g);
		return g;
	}

	static MainScript Ball(float x, float y) {
		GameObject g = Box("ball", x, y, 0.5f, typeof(Rigidbody), typeof(TrailRenderer), typeof(ParticleEmitter), typeof(MainScript));
		g.tag = "Player";
		g.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		MainScript ball = g.GetComponent<MainScript>();
		ball.trail = g.GetComponent<TrailRenderer>();
		ball.eremitter = g.GetComponent<ParticleEmitter>();
		return ball;
	}

	static Camera MainCamera() {
		GameObject g = Make("camera", 0, 0, typeof(Camera));
		g.tag = "MainCamera";
		g.transform.position = new Vector3(0, 0, -10);
		return g.camera;
	}

	static MainMenu Menu() {
		MainMenu menu = Make("menu", 0, 0, typeof(MainMenu)).GetComponent<MainMenu>();
		menu.music = Prefab("Music");
		return menu;
	}

	static void Frames(int n) {
		for (int i = 0; i < n; i++) Engine.Step();
	}

	static void Until(Func<bool> done) {
		for (int i = 0; i < 400 && !done(); i++) Engine.Step();
		Assert.True(done());
	}

	static void MouseAt(float x, float y) {
		Vector3 c = Camera.mainCamera.transform.position;
		Input.mousePosition = new Vector3((x - c.x) * Screen.height / 10 + Screen.width / 2, (y - c.y) * Screen.height / 10 + Screen.height / 2, 0);
	}

	static void Click() {
		Input.click = true;
		Engine.Step();
	}

	static void ClickGui(string text) {
		Rect r = GUI.drawn.Find(c => c.text == text).rect;
		Input.mousePosition = new Vector3(r.x + 1, Screen.height - r.y - 1, 0);
		Click();
	}

	static bool Drawn(string text) {
		return GUI.drawn.Exists(c => c.text == text);
	}

	static void Near(Vector3 expected, Vector3 actual) {
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
	}

	static float Angle(Transform t) {
		return (float)(Math.Atan2(t.rotation.z, t.rotation.w) * 360 / Math.PI);
	}

	[Fact]
	public void LicenceGateAsksForAKeyAndRefusesAWrongOne() {
		typeinkey prompt = null;
		Engine.build = () => {
			if (Application.loadedLevel == 0) Make("gate", 0, 0, typeof(key));
			if (Application.loadedLevel != 2) return;
			MainCamera();
			prompt = Make("prompt", 0, 0, typeof(typeinkey)).GetComponent<typeinkey>();
			prompt.writer = Make("writer", 0, 0).transform;
			Box("reset", 0, -3, 2, typeof(Renderer), typeof(ResetGameButton));
		};
		Application.LoadLevel(0);
		Frames(2);
		Assert.Equal(2, Application.loadedLevel);
		Input.inputString = "123456789";
		Frames(1);
		ClickGui("enter");
		Frames(1);
		Assert.True(Drawn("pleas wait"));
		typeinkey first = prompt;
		Until(() => Application.loadedLevel == 0);
		Assert.Equal("", first.keystring);
		Assert.False(PlayerPrefs.HasKey("cdkey"));
		Frames(2);
		Assert.Equal(2, Application.loadedLevel);
		ClickGui("enter");
		Frames(1);
		Assert.True(Drawn("enter your key here"));
		MouseAt(0, -3);
		Click();
		Frames(1);
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotSame(first, prompt);
		Input.keys.Add("d");
		Frames(1);
		Assert.True(Application.hasQuit);
		Assert.False(PlayerPrefs.HasKey("cdkey"));
	}

	[Fact]
	public void MainMenuSetsTheScreenMakesOneMusicAndLeavesOnceTheBallPasses() {
		MainScript ball = null;
		Menu intro = null;
		Engine.build = () => {
			ball = Ball(-800, 2);
			Menu();
			intro = Make("intro", 0, 0, typeof(Menu)).GetComponent<Menu>();
			intro.one = Make("one", 0, 0, typeof(Animation)).transform;
			intro.cams = new[] { Make("introcamera", 0, 0, typeof(Camera)).camera };
		};
		Application.LoadLevel(0);
		Frames(3);
		Assert.Equal(1, PlayerPrefs.GetInt("fullscreen"));
		Assert.True(Screen.fullScreen && Screen.width == 1920 && Screen.height == 1080);
		Click();
		Assert.False(intro.one.animation.isPlaying);
		Frames(200);
		Click();
		Assert.True(intro.one.animation.isPlaying);
		Assert.NotNull(GameObject.Find("menu"));
		ball.transform.position = new Vector3(0, 2, 0);
		Frames(2);
		Assert.Null(GameObject.Find("menu"));
		PlayerPrefs.SetInt("fullscreen", 0);
		Application.LoadLevel(0);
		Frames(3);
		Assert.True(!Screen.fullScreen && Screen.width == 800 && Screen.height == 600);
		Assert.Single(GameObject.scene, g => g.name == "Music(Clone)");
		Assert.Null(GameObject.Find("intro"));
		Assert.Null(GameObject.Find("introcamera"));
	}

	[Fact]
	public void NewGameClearsTheCheckpointAndDropsTheBall() {
		PlayerPrefs.SetFloat("checkpointx", 50);
		PlayerPrefs.SetFloat("checkpointy", 7);
		Camera camera = MainCamera();
		MainMenu menu = Menu();
		menu.cam = camera;
		MenuClickRaycaster button = Box("new", 0, 0, 2, typeof(Renderer), typeof(MenuClickRaycaster)).GetComponent<MenuClickRaycaster>();
		button.menu = menu.gameObject;
		MainScript ball = Ball(-800, 0);
		Frames(3);
		MouseAt(0, 0);
		Click();
		Assert.Equal(0, PlayerPrefs.GetFloat("checkpointx"));
		Assert.Equal(5, PlayerPrefs.GetFloat("checkpointy"));
		Assert.False(camera.enabled);
		Frames(2);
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
		Checkpoint button = Box("continue", 0, 0, 2, typeof(Renderer), typeof(Checkpoint)).GetComponent<Checkpoint>();
		button.menu = Menu().gameObject;
		MainScript ball = Ball(-800, 0);
		Frames(3);
		MouseAt(0, 0);
		Click();
		Frames(2);
		Near(new Vector3(49, 6.9f, 0), ball.transform.position);

		Engine.Reset(Path.GetTempFileName());
		MainMenu.menu = true;
		MainCamera();
		button = Box("continue", 0, 0, 2, typeof(Renderer), typeof(Checkpoint)).GetComponent<Checkpoint>();
		button.menu = Menu().gameObject;
		Frames(2);
		Assert.Null(button.collider);
		Assert.Equal(Color.Lerp(Color.grey, Color.white, 0.1f), button.renderer.material.color);
		MouseAt(0, 0);
		Click();
		Assert.True(MainMenu.menu);
	}

	[Fact]
	public void MenuButtonsQuitLoadTheirLevelsAndLightUpUnderTheMouse() {
		Renderer quit = null, browser = null, user = null;
		Engine.build = () => {
			MainCamera();
			quit = Box("quit", -3, 0, 2, typeof(Renderer), typeof(Quit)).renderer;
			browser = Box("browser", 0, 0, 2, typeof(Renderer), typeof(BrowserMenuButton)).renderer;
			user = Box("user", 3, 0, 2, typeof(Renderer), typeof(userlevelbutton)).renderer;
		};
		Engine.build();
		Frames(1);
		MouseAt(0, 0);
		Frames(1);
		Assert.Equal(Color.gray, browser.material.color);
		MouseAt(3, 0);
		Frames(1);
		Assert.Equal(Color.black, browser.material.color);
		Assert.Equal(Color.gray, user.material.color);
		Click();
		Assert.Equal("userlevels", Application.loadedLevelName);
		MouseAt(0, 0);
		Click();
		Assert.Equal("browser", Application.loadedLevelName);
		MouseAt(-3, 0);
		Click();
		Assert.True(Application.hasQuit);
		Engine.build = null;
		Make("start", 0, 0, typeof(ClickToStart));
		Click();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void IPhoneTouchClicksThroughTheRayAndHasNoQuitButton() {
		Application.platform = RuntimePlatform.IPhonePlayer;
		MainScript.target = new Vector3(-800, 0, 0);
		Camera camera = MainCamera();
		MenuClickRaycaster button = Box("new", 0, 0, 2, typeof(Renderer), typeof(MenuClickRaycaster)).GetComponent<MenuClickRaycaster>();
		button.menu = Menu().gameObject;
		button.menucam = camera;
		Box("quit", -3, 0, 2, typeof(Renderer), typeof(Quit));
		MouseAt(3, 3);
		Frames(2);
		Assert.True(MainMenu.menu);
		Assert.Null(GameObject.Find("quit"));
		MouseAt(0, 0);
		Frames(1);
		Assert.False(MainMenu.menu);
	}

	[Fact]
	public void BallSteersBouncesOnAPlatformAndTheCameraFollows() {
		MainMenu.menu = false;
		MainScript ball = Ball(0, 2);
		Box("start", -4.5f, 2, 6, typeof(Plattform)).GetComponent<Plattform>().Player = ball.transform;
		Transform camera = Make("camera", 0, 0, typeof(Cam)).transform;
		Frames(2);
		Assert.Equal((MainScript.target.x - 2400) / 4, camera.position.x, 3);
		Frames(1);
		Assert.Equal(MainScript.target.x, camera.position.x);
		Input.mousePosition = new Vector3(500, 300, 0);
		Until(() => ball.move);
		Assert.Equal(8, ball.rigidbody.velocity.y);
		Frames(1);
		Assert.Equal(3.75f, ball.rigidbody.velocity.x);
		float x = camera.position.x;
		Frames(1);
		Assert.Equal((MainScript.target.x + 3 * x) / 4, camera.position.x, 3);
	}

	[Fact]
	public void SteeringIsCappedAtFourAndBouncesFiveWhileNotMoving() {
		MainMenu.menu = false;
		MainScript ball = Ball(0, 0);
		Box("floor", -4.5f, 2, 6);
		Until(() => ball.rigidbody.velocity.y == 5);
		ball.move = true;
		Input.mousePosition = new Vector3(800, 300, 0);
		Frames(1);
		Assert.Equal(4, ball.rigidbody.velocity.x);
		Input.mousePosition = new Vector3(0, 300, 0);
		Frames(1);
		Assert.Equal(-4, ball.rigidbody.velocity.x);
	}

	[Fact]
	public void TouchingACheckPlatformSavesTheCheckpoint() {
		Application.loadedLevel = 1;
		MainMenu.menu = false;
		Input.mousePosition = new Vector3(400, 300, 0);
		MainScript ball = Ball(0, 2);
		Plattform first = Box("first", 0, 0, 6, typeof(Plattform)).GetComponent<Plattform>();
		Plattform under = Box("under", -20, 0, 6, typeof(Plattform)).GetComponent<Plattform>();
		Plattform planet = Box("planet", 20, 0, 6, typeof(Plattform)).GetComponent<Plattform>();
		foreach (Plattform p in new[] { first, under, planet }) {
			p.gameObject.tag = "Check";
			p.Player = ball.transform;
		}
		GameObject tail = Make("tail", 2, 0, typeof(Schweif));
		tail.transform.parent = first.transform;
		first.send = Make("sender", 0, 9, typeof(Trail), typeof(Animation)).transform;
		under.overheat = true;
		planet.isplanet = true;
		planet.target = new Vector3(7, 7, 0);
		GameObject spike = Make("spike", 30, 9, typeof(planetspike));
		CheckpointManager manager = Make("manager", 0, 0, typeof(CheckpointManager)).GetComponent<CheckpointManager>();
		Until(() => PlayerPrefs.GetFloat("checkpointy") == 4);
		Assert.Equal(new Vector3(0, 4, 0), ball.checkpoint);
		Assert.True(first.send.animation.isPlaying);
		Assert.Equal(new[] { under.gameObject, first.gameObject, planet.gameObject }, manager.points);
		Frames(10);
		Assert.True(tail.transform.position.y < 0);
		Until(() => !tail);
		ball.transform.position = new Vector3(-20, 0.5f, 0);
		Frames(1);
		Assert.Equal(-4, PlayerPrefs.GetFloat("checkpointy"));
		ball.transform.position = new Vector3(20, 0.5f, 0);
		Frames(1);
		Assert.Equal(7, PlayerPrefs.GetFloat("checkpointx"));
		Frames(5);
		Assert.True(spike.rigidbody && spike.transform.position.y < 9);
	}

	[Fact]
	public void DeathResetsTheLevelAndReturnsTheBallToItsCheckpoint() {
		Application.loadedLevel = 1;
		MainMenu.menu = false;
		GameObject cosmos = Make("cosmos", 0, 0, typeof(Reciver));
		MainScript ball = Ball(0, 3);
		ball.transform.parent = cosmos.transform;
		Box("lava", 0, 0, 6).tag = "Respawn";
		Part part = Make("part", 0, 0, typeof(Part)).GetComponent<Part>();
		part.transform.parent = cosmos.transform;
		part.min = -100;
		part.max = 100;
		part.part = Make("section", 50, 0).transform;
		GameObject brick = Box("brick", 50, 5, 1, typeof(Rigidbody), typeof(BrickBody));
		brick.rigidbody.useGravity = false;
		brick.transform.parent = part.part;
		GameObject wheel = Make("wheel", 60, 0, typeof(reserrot));
		wheel.transform.parent = cosmos.transform;
		GameObject tool = Make("tool", 70, 0, typeof(reserrot));
		tool.tag = "editor";
		Respawning circler = Make("circler", 0, 10, typeof(Respawning)).GetComponent<Respawning>();
		Frames(3);
		brick.transform.position = new Vector3(55, 9, 0);
		wheel.transform.Rotate(0, 0, 30);
		tool.transform.Rotate(0, 0, 30);
		MainScript.button = "blue";
		Until(() => ball.eremitter.maxEmission == 200);
		Assert.False(ball.collider.enabled || ball.rigidbody.useGravity || ball.move);
		Assert.Equal(0, ball.trail.time);
		Assert.Equal(new Vector3(50, 5, 0), brick.transform.position);
		Assert.Equal(new Quaternion(0, 0, 0, 0), wheel.transform.rotation);
		Assert.Equal(new Quaternion(0, 0, 0, 0), tool.transform.rotation);
		Frames(10);
		Assert.Equal(30, brick.rigidbody.mass);
		Assert.True(circler.death);
		Assert.True(Vector3.Distance(circler.transform.position, MainScript.target) < 1.5f);
		Until(() => !MainScript.death);
		Assert.True(Vector3.Distance(ball.transform.position, ball.checkpoint) < 0.4f);
		Assert.True(ball.collider.enabled && ball.rigidbody.useGravity && ball.move);
		Assert.Equal(5, ball.trail.time);
		Assert.Equal(0, ball.eremitter.maxEmission);
		Assert.Equal("red", MainScript.button);
	}

	[Fact]
	public void DeathPastTheEndReturnsToTheStartAtReducedSpeed() {
		MainMenu.menu = false;
		MainScript ball = Ball(0, 0);
		Frames(30);
		Box("lava", 3140, 0, 6).tag = "Respawn";
		ball.transform.position = new Vector3(3140, 0.7f, 0);
		Until(() => ball.tostart);
		Near(new Vector3(-4.5f, 4, 0), ball.checkpoint);
		Assert.Equal((ball.checkpoint.x - ball.transform.position.x) * 0.45f, ball.rigidbody.velocity.x, 3);
	}

	[Fact]
	public void PartKeepsItsSectionOnlyWhileTheBallIsInRange() {
		Part part = Make("part", 0, 0, typeof(Part)).GetComponent<Part>();
		part.min = 0;
		part.max = 10;
		part.part = Make("section", 0, 0).transform;
		part.placehold = Prefab("section").transform;
		MainScript.target = new Vector3(5, 0, 0);
		Frames(1);
		Assert.NotNull(GameObject.Find("section"));
		MainScript.target = new Vector3(20, 0, 0);
		Frames(1);
		Assert.Null(GameObject.Find("section"));
		MainScript.target = new Vector3(5, 0, 0);
		Frames(1);
		Assert.Equal("section(Clone)", part.part.gameObject.name);
		Assert.NotNull(GameObject.Find("section(Clone)"));
	}

	[Fact]
	public void ColourButtonsSwitchTheBlocks() {
		Application.loadedLevel = 1;
		MainMenu.menu = false;
		MainScript ball = Ball(0, 0);
		Box("blue", 0, 0, 2, typeof(blueButton)).collider.isTrigger = true;
		Box("red", 10, 0, 2, typeof(RedButton)).collider.isTrigger = true;
		Transform red = Make("redblock", 0, 20, typeof(Red)).transform;
		Transform blue = Make("blueblock", 5, 20, typeof(Blue)).transform;
		Frames(5);
		Assert.Equal("blue", MainScript.button);
		Assert.Equal(3, red.position.z);
		Assert.Equal(0, blue.position.z);
		ball.transform.position = new Vector3(10, 0, 0);
		Frames(2);
		Assert.Equal(0, red.position.z);
		Assert.Equal(3, blue.position.z);
	}

	[Fact]
	public void GravityZoneTurnsGravityUpOnlyWhileThePlayerStays() {
		Application.loadedLevel = 1;
		MainMenu.menu = false;
		Input.mousePosition = new Vector3(400, 300, 0);
		MainScript ball = Ball(0, 3);
		GameObject zone = Box("zone", 0, 3, 4, typeof(gravity));
		zone.transform.localScale = new Vector3(4, 4, 1);
		zone.collider.isTrigger = true;
		Box("ceiling", 0, 5.5f, 4);
		Until(() => ball.rigidbody.velocity.y == -8);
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
		MainMenu.menu = false;
		Ball(5, 10);
		moving mover = Make("mover", 0, -20, typeof(moving)).GetComponent<moving>();
		mover.end = new Vector3(10, 0, 0);
		Transform turn = Make("turn", 0, -40, typeof(Rotate)).transform;
		Rotate back = Make("back", 0, -40, typeof(Rotate)).GetComponent<Rotate>();
		back.invert = true;
		Rotate fast = Make("fast", 0, -40, typeof(Rotate)).GetComponent<Rotate>();
		fast.fast = true;
		Transform slow = Make("slow", 0, -40, typeof(Rotateslow)).transform;
		GameObject cosmos = Make("cosmos", 0, -50, typeof(Reciver));
		Transform orbit = Make("orbit", 3, -50, typeof(rotatearound)).transform;
		orbit.parent = cosmos.transform;
		cosmos.SendMessage("cosmosplanet", cosmos.transform, SendMessageOptions.DontRequireReceiver);
		Transform climber = Make("climber", 20, 0, typeof(ClimbWalls)).transform;
		Transform big = Make("big", 0, 30, typeof(Big)).transform;
		GameObject jumper = Box("jumper", 40, 0, 1, typeof(Rigidbody), typeof(JumpPadCollision));
		jumper.rigidbody.useGravity = false;
		Box("pad", 40, -0.5f, 1);
		GameObject door = Box("door", 60, 0, 1, typeof(Rigidbody), typeof(helpdooor));
		door.rigidbody.useGravity = false;
		door.transform.Rotate(0, 0, 20);
		Box("key", 60, 0.5f, 1).layer = 11;
		GameObject spinner = Box("spinner", 80, 0, 1, typeof(Rigidbody), typeof(SpinningBrick));
		spinner.rigidbody.useGravity = false;
		spinner.GetComponent<SpinningBrick>().rotate = true;
		GameObject still = Box("still", 100, 0, 1, typeof(Rigidbody), typeof(BrickBody));
		GameObject pushed = Box("pushed", 103, 0, 1, typeof(Rigidbody), typeof(BrickBody));
		still.rigidbody.useGravity = pushed.rigidbody.useGravity = false;
		bricktrigger trigger = Box("trigger", 110, 0, 1, typeof(bricktrigger)).GetComponent<bricktrigger>();
		trigger.collider.isTrigger = true;
		trigger.bricks = new[] { still, pushed };
		trigger.velocity = new Vector3(0, 5, 0);
		Frames(1);
		pushed.transform.position = new Vector3(104, 0, 0);
		Box("runner", 110, 0, 1, typeof(Rigidbody)).rigidbody.useGravity = false;
		Frames(9);
		Near(new Vector3(0.15f, -20, 0), mover.transform.position);
		Assert.Equal(1.5f, Angle(turn), 3);
		Assert.Equal(-1.5f, Angle(back.transform), 3);
		Assert.Equal(-3, Angle(fast.transform), 3);
		Assert.Equal(0.5f, Angle(slow), 3);
		Assert.Equal(0.5f, Angle(orbit), 3);
		Assert.Equal(3, Vector3.Distance(orbit.position, cosmos.transform.position), 3);
		Assert.Equal(0.15f, climber.position.y, 3);
		Assert.Equal(new Vector3(1.1f, 1.1f, 1.1f), big.localScale);
		Assert.Equal(13, jumper.rigidbody.velocity.y);
		Assert.Null(door.rigidbody);
		Assert.Equal(new Quaternion(0, 0, 0, 0), door.transform.rotation);
		Assert.NotEqual(0, Angle(spinner.transform));
		Assert.Equal(new Vector3(0, 5, 0), still.rigidbody.velocity);
		Assert.Equal(300, still.rigidbody.mass);
		Assert.Equal(Vector3.zero, pushed.rigidbody.velocity);
		Frames(660);
		Assert.True(mover.@event && mover.transform.position.x > 9.5f);
	}

	[Fact]
	public void CoinsCountDownAndReleaseTheDoorOnce() {
		MainCamera();
		Counttext counter = Make("counter", 0, 0, typeof(Renderer), typeof(MeshFilter), typeof(Counttext)).GetComponent<Counttext>();
		counter.NumberRenderer = counter.gameObject.GetComponent<MeshFilter>();
		counter.numbers = new[] { new Mesh(), new Mesh(), new Mesh(), new Mesh() };
		counter.things = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			counter.things[i] = Box("coin", i * 10, 0, 1, typeof(Point));
			counter.things[i].collider.isTrigger = true;
		}
		GameObject door = Make("door", 0, 10);
		counter.door = door;
		GameObject hand = Box("hand", 0, -10, 1, typeof(Rigidbody));
		hand.rigidbody.useGravity = false;
		Frames(1);
		Assert.Same(counter.numbers[3], counter.NumberRenderer.mesh);
		hand.transform.position = new Vector3(0, 0, 0);
		Frames(2);
		Assert.Same(counter.numbers[2], counter.NumberRenderer.mesh);
		Assert.Null(door.rigidbody);
		hand.transform.position = new Vector3(10, 0, 0);
		Frames(2);
		hand.transform.position = new Vector3(20, 0, 0);
		Frames(2);
		Assert.Same(counter.numbers[0], counter.NumberRenderer.mesh);
		Assert.NotNull(door.rigidbody);
		UnityEngine.Object.Destroy(door.rigidbody);
		Frames(2);
		Assert.Null(door.rigidbody);
	}

	[Fact]
	public void AKeyPausesAndTheOptionWindowTogglesMusicAndResumes() {
		PlayerPrefs.SetInt("anti", 1);
		MainMenu.menu = false;
		optionwindow options = Make("camera", 0, 0, typeof(optionwindow)).GetComponent<optionwindow>();
		options.blender = new Material();
		GameObject music = Make("music", 0, 0, typeof(Music));
		music.GetComponent<Music>().melo = music.AddComponent<AudioSource>();
		music.GetComponent<Music>().drum = music.AddComponent<AudioSource>();
		Frames(1);
		Assert.Equal(8, QualitySettings.antiAliasing);
		Input.keys.Add("p");
		Frames(1);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0.7f, options.blender.color.a);
		Assert.True(Drawn("Menu") && Drawn("back to game"));
		ClickGui("turn music off");
		Frames(1);
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.True(AudioListener.pause);
		ClickGui("turn music on");
		Frames(1);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.False(AudioListener.pause);
		ClickGui("back to game");
		Frames(1);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, options.blender.color.a);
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
		Music music = Make("music", 0, 0, typeof(Music)).GetComponent<Music>();
		music.melo = music.gameObject.AddComponent<AudioSource>();
		music.drum = music.gameObject.AddComponent<AudioSource>();
		Frames(1);
		Assert.Equal(0, music.melo.volume);
		Assert.Equal(0.65f, music.drum.volume);
		MainMenu.menu = false;
		Frames(12);
		Assert.Equal(1, music.melo.volume);
		Assert.Equal(0, music.drum.volume);
		MainScript.death = true;
		Frames(12);
		Assert.Equal(0, music.melo.volume);
		Assert.Equal(0.65f, music.drum.volume);
		Assert.Equal(1, AudioListener.volume);
		Application.LoadLevel(11);
		Frames(13);
		Assert.True(music);
		Assert.Equal(0, music.melo.volume);
		Assert.Equal(0, music.drum.volume);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void ScreenModeIsHeldToThePreference() {
		Make("screen", 0, 0, typeof(resolutioncontrol));
		Screen.SetResolution(1280, 720, false);
		Frames(1);
		Assert.True(Screen.width == 800 && Screen.height == 600 && !Screen.fullScreen);
		Assert.Equal(0, PlayerPrefs.GetInt("fullscreen"));
		Screen.SetResolution(1280, 720, true);
		Frames(1);
		Assert.True(Screen.width == 1920 && Screen.height == 1080 && Screen.fullScreen);
		Assert.Equal(1, PlayerPrefs.GetInt("fullscreen"));
	}

	[Fact]
	public void SnowFallsOnlyInDecember() {
		GameObject flakes = Make("snow", 0, 0, typeof(ParticleEmitter), typeof(snow));
		snowcam camera = Make("camera", 10, 2, typeof(Camera), typeof(snowcam)).GetComponent<snowcam>();
		camera.snow = flakes;
		camera.gray = Color.gray;
		Frames(2);
		bool december = DateTime.Now.Month == 12;
		Assert.Equal(december, flakes.particleEmitter.enabled);
		Assert.Equal(december, GameObject.Find("snow(Clone)") != null);
		if (!december) return;
		Transform made = GameObject.Find("snow(Clone)").transform;
		Assert.Equal(Color.gray, camera.camera.backgroundColor);
		Assert.Equal(new Vector3(10, 7, 8), made.position);
		camera.transform.position = new Vector3(20, 2, 0);
		Assert.Equal(new Vector3(20, 7, 8), made.position);
	}

	[Fact]
	public void CursorStandsWhereTheMouseRayHits() {
		courser cursor = Make("cursor", 0, 0, typeof(courser)).GetComponent<courser>();
		cursor.cam = MainCamera();
		Box("wall", 2, 1, 1);
		MouseAt(2, 1);
		Frames(1);
		Assert.Equal(new Vector3(2, 1, -0.5f), cursor.transform.position);
		MouseAt(-3, -3);
		Frames(1);
		Assert.Equal(new Vector3(2, 1, -0.5f), cursor.transform.position);
	}

	[Fact]
	public void TrailMovesToDepthZeroOnlyInTheWebPlayer() {
		Transform desktop = Make("desktop", 1, 2, typeof(trail)).transform;
		desktop.position = new Vector3(1, 2, 5);
		Frames(1);
		Assert.Equal(5, desktop.position.z);
		Application.platform = RuntimePlatform.WindowsWebPlayer;
		Transform web = Make("web", 1, 2, typeof(trail)).transform;
		web.position = new Vector3(1, 2, 5);
		Frames(1);
		Assert.Equal(new Vector3(1, 2, 0), web.position);
	}
}
