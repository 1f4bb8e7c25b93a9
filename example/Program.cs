// The example host: it plays the engine's part, building the levels in code and stepping frames on commands.
using System;
using UnityEngine;

static class Program {
	/// <summary>
	/// Builds the object with its Transform plus the given components, adds it to the stub scene
	/// and places it at x, y on depth 0.
	/// </summary>
	static GameObject Make(string name, float x, float y, params Type[] types) {
		GameObject g = new GameObject(name, types);
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// A visible, solid block whose width runs along x; the stub sizes contacts and mouse rays from
	/// localScale, so width is also the area the ball can touch or the mouse can hit.
	/// </summary>
	static GameObject Box(string name, float x, float y, float width, params Type[] types) {
		GameObject g = Make(name, x, y, types);
		g.AddComponent<Renderer>();
		g.AddComponent<Collider>();
		g.transform.localScale = new Vector3(width, 1, 1);
		return g;
	}

	static GameObject Camera(float x, float y) {
		GameObject camera = Make("Main Camera", x, y, typeof(Camera));
		camera.tag = "MainCamera";
		// Depth -10 puts the camera in front of the level at z 0; the stub's rays start at the
		// camera's depth and run along +z, so they can reach the level.
		camera.transform.position = new Vector3(x, y, -10);
		return camera;
	}

	static void Level0() {
		GameObject camera = Camera(-800, 3);
		camera.AddComponent<Cam>();
		camera.AddComponent<optionwindow>().blender = new Material();
		snowcam snowcam = camera.AddComponent<snowcam>();
		snowcam.gray = Color.gray;
		snowcam.snow = Make("snow", 0, 0, typeof(ParticleEmitter), typeof(snow));
		// Taken out of the scene list at once, so the snow object gets no frames or physics and is
		// reached only through snowcam.snow.
		GameObject.scene.Remove(snowcam.snow);

		GameObject cosmos = Make("Reciver", 0, 0, typeof(Reciver));
		GameObject ball = Make("ball", -800, 2, typeof(Rigidbody), typeof(Collider), typeof(TrailRenderer), typeof(ParticleEmitter), typeof(MainScript));
		ball.tag = "Player";
		ball.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		// Parented under the Reciver object, so any move of that object's transform carries the
		// ball by the same offset.
		ball.transform.parent = cosmos.transform;
		MainScript main = ball.GetComponent<MainScript>();
		main.trail = ball.GetComponent<TrailRenderer>();
		main.eremitter = ball.particleEmitter;
		Box("floor", -800, 0, 30);

		GameObject music = Make("Music", 0, 0, typeof(Music));
		music.GetComponent<Music>().melo = music.AddComponent<AudioSource>();
		music.GetComponent<Music>().drum = music.AddComponent<AudioSource>();
		// Music is likewise kept out of the scene and reached only through MainMenu.music.
		GameObject.scene.Remove(music);
		GameObject menu = Make("menu", 0, 0, typeof(MainMenu), typeof(key));
		menu.GetComponent<MainMenu>().music = music;

		// The five menu buttons sit in a row at y 6, two units apart, around the camera's x of
		// -800.
		MenuClickRaycaster play = Box("new game", -804, 6, 1.5f, typeof(MenuClickRaycaster)).GetComponent<MenuClickRaycaster>();
		play.menu = menu;
		play.menucam = camera.camera;
		Box("continue", -802, 6, 1.5f, typeof(Checkpoint)).GetComponent<Checkpoint>().menu = menu;
		Box("browser", -800, 6, 1.5f, typeof(BrowserMenuButton));
		Box("user levels", -798, 6, 1.5f, typeof(userlevelbutton));
		Box("quit", -796, 6, 1.5f, typeof(Quit));

		GameObject start = Box("start", -4.5f, 2, 4, typeof(Plattform));
		start.tag = "Check";
		start.GetComponent<Plattform>().Player = ball.transform;
		Box("spikes", 6, 0, 6).tag = "Respawn";
	}

	static void Level2() {
		Camera(0, 0);
		Make("prompt", 0, 0, typeof(typeinkey)).GetComponent<typeinkey>().writer = Make("writer", 0, 0).transform;
		Box("reset", 0, -3, 2, typeof(ResetGameButton));
	}

	static void Show() {
		GameObject ball = GameObject.FindWithTag("Player");
		Console.WriteLine("level " + Application.loadedLevelName + ", ball " + (ball ? ball.transform.position.ToString() : "none")
			+ ", under the mouse " + (Engine.mouseOver ? Engine.mouseOver.gameObject.name : "nothing"));
		foreach ((Rect rect, string text) control in GUI.drawn)
			Console.WriteLine("  \"" + control.text + "\" at " + control.rect);
	}

	static void Main() {
		PlayerPrefs.Open("prefs.txt");
		// Engine.build runs after every load; only levels 0 and 2 are built here, so any other
		// level comes up empty.
		Engine.build = () => {
			if (Application.loadedLevel == 0) Level0();
			if (Application.loadedLevel == 2) Level2();
		};
		Application.LoadLevel(0);
		// LoadLevel only records the level, so level 0 is built at the end of this step.
		Engine.Step();
		string line;
		// Commands are mouse x y in pixels from the bottom-left, click, key name, type text and
		// wait n; each steps two frames (n for wait) and then prints the ball and the drawn
		// controls, while any other line steps nothing.
		while (!Application.hasQuit && (line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ', 2);
			// Input is cleared after each step, so a click, key or typed text counts only in the
			// first of these frames.
			int frames = 2;
			if (words[0] == "mouse") {
				string[] xy = words[1].Split(' ');
				Input.mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0);
			} else if (words[0] == "click") Input.click = true;
			else if (words[0] == "key") Input.keys.Add(words[1]);
			else if (words[0] == "type") Input.inputString = words[1];
			else if (words[0] == "wait") frames = int.Parse(words[1]);
			else continue;
			for (int i = 0; i < frames; i++) Engine.Step();
			Show();
		}
	}
}
