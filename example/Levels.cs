// The engine's part of the game: each level built in code, as its scene would hold it, with the
// values of the inspector and blank placeholder art (materials with a name, clips with a length).
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// One clip is shared by every button below; its length of 0.3 makes an AudioSource playing it
	/// report isPlaying for 0.3 seconds after Play, which is three frames at the engine's step of
	/// 0.1.
	/// </summary>
	static readonly AudioClip click = new AudioClip { name = "Click", length = 0.3f };

	/// <summary>
	/// Each level is stored by name and its builder runs only when Engine.Load is called with that
	/// name, after the objects that are not kept have been removed; registering a name again
	/// replaces its builder.
	/// </summary>
	public static void Register()
	{
		Engine.Register("Boot", () => {
			GameObject go = new GameObject("Settings");
			Settings settings = Add<Settings>(go);
			settings.countDownSeconds = 600;
			settings.countDownColor = new Color(1, 1, 1);
			settings.VideoSetting = new[] {
				new Videos { videoType = VideoType.lose, videoName = "lose.mp4", startAtEndScene = "Crono", moveToScene = "Main" },
				new Videos { videoType = VideoType.win, videoName = "win.mp4", startAtEndScene = "Win", moveToScene = "Main" } };
			// Each slot gets a later time and more sounds: slot 0 gets 300 seconds and 2 sounds,
			// slot 1 gets 600 seconds and 4 sounds, and so on for the length of the array Settings
			// already holds.
			for (int i = 0; i < settings.audioRandomSetting.Length; i++)
				settings.audioRandomSetting[i] = new AudioRandomSetting { timeElementInSec = 300 * (i + 1), numberOfAudio = 2 * (i + 1) };
			AudioRandom audio = Add<AudioRandom>(go);
			audio.positiveAudioClip = new[] { new AudioClip { name = "Good", length = 3 } };
			audio.negativeAudioClip = new[] { new AudioClip { name = "Bad", length = 3 } };
			Check check = Add<Check>(new GameObject("Check"));
			check.MainScene = "Intro";
			check.CheckScene = "Activation";
		});

		// This level builds nothing, so loading it only clears the objects that are not kept.
		Engine.Register("Activation", () => { });

		Engine.Register("Intro", () => {
			// Screen.width is 480, so x = 240 centres a button horizontally on the screen.
			PlayButton play = Add<PlayButton>(Tap("Play", 240, 500));
			play.MainScene = "Main";
			play.CheckScene = "Activation";
			play.ButtonAudioName = click;
			play.introVideo = "intro.mp4";
			SkipButton skip = Add<SkipButton>(Tap("Skip", 240, 300));
			skip.MainScene = "Main";
			skip.CheckScene = "Activation";
			skip.ButtonAudioName = click;
		});

		Engine.Register("Main", () => {
			Add<MainReset>(new GameObject("MainReset"));
			// Main is rebuilt each time it is loaded, so the Find check stops a second Music
			// object from being made on every return.
			if (GameObject.Find("Music") == null)
				Object.DontDestroyOnLoad(new GameObject("Music"));
			Add<TextWrap>(Text("Rules", 240, 600, "Choose the players, set the time and scan the cards: then listen, good and bad sounds come at random until the time is over.")).textWidth = 400;
			StartButton start = Add<StartButton>(Tap("Start", 240, 300));
			start.scene = "Players";
			start.ButtonAudioName = click;
			ButtonNoMusic cards = Add<ButtonNoMusic>(Tap("Cards", 240, 150));
			cards.scene = "Loading";
			cards.ButtonAudioName = click;
		});

		Engine.Register("Players", () => {
			Add<Camera>(new GameObject("Camera"));
			PlayerSetting setting = Add<PlayerSetting>(new GameObject("PlayerSetting"));
			setting.scene = "Timer";
			setting.ButtonAudioName = click;
			// Each button's time grows by 300 seconds per player, so 2 players get 600 and 4
			// players get 1200.
			setting.player = new[] {
				new Player { button = Tap("Players2", 240, 500), playerNumber = 2, timeForPlayers = 600 },
				new Player { button = Tap("Players3", 240, 350), playerNumber = 3, timeForPlayers = 900 },
				new Player { button = Tap("Players4", 240, 200), playerNumber = 4, timeForPlayers = 1200 } };
		});

		Engine.Register("Timer", () => {
			Add<Camera>(new GameObject("Camera"));
			CronoSetting crono = Add<CronoSetting>(Text("Time", 240, 500, ""));
			crono.ButtonAudioName = click;
			// With these bounds the countdown can be set from 300 to 1800 seconds.
			crono.MinCountDownInSec = 300;
			crono.MaxCountDownInSec = 1800;
			crono.ButtonIncrement = new CountDownButton { button = Tap("Plus", 400, 500), mode = Mode.increment };
			crono.ButtonDecrement = new CountDownButton { button = Tap("Minus", 80, 500), mode = Mode.decrease };
			Button next = Add<Button>(Tap("Next", 240, 200));
			next.scene = "Loading";
			next.ButtonAudioName = click;
		});

		Engine.Register("Loading", () => {
			GameObject bar = new GameObject("LoadingBar");
			Add<MeshRenderer>(bar);
			Add<ProgressBar>(bar);
			Loading loading = Add<Loading>(bar);
			loading.loadingScene = "Loading";
			loading.levelName = "AR";
			loading.minWaitTime = 2;
		});

		Engine.Register("AR", () => {
			GameObject buttonCamera = new GameObject("ButtonCamera");
			Add<Camera>(buttonCamera);
			ARGameObject card = Add<ARGameObject>(new GameObject("ARCard"));
			card.ARTracker = new[] { Hidden("Tracker1"), Hidden("Tracker2") };
			card.ARCamera = Hidden("ARCamera");
			// Camera.main returns the first enabled camera on an active object, so with this one
			// disabled and its object hidden, ButtonCamera is the one found.
			Add<Camera>(card.ARCamera).enabled = false;
			card.ARLight = new GameObject("Light");
			// Raycast looks only at active objects, so this button at 0,0 cannot be tapped until
			// something activates it.
			card.ARButton = Tap("ARButton", 0, 0);
			card.ARButton.SetActive(false);
			ARButton button = Add<ARButton>(card.ARButton);
			button.ButtonCamera = buttonCamera;
			button.scene = "Crono";
			button.ButtonAudioName = click;
			GameObject plane = new GameObject("ARCheck");
			Add<MeshRenderer>(plane);
			Add<ARCheck>(plane).ButtonCamera = buttonCamera;
		});

		Engine.Register("Crono", () => {
			Add<Camera>(new GameObject("Camera"));
			Add<CountDown>(Text("CountDown", 240, 650, ""));
			PauseButton pause = Add<PauseButton>(Tap("Pause", 400, 750));
			pause.renderer.material = Material("Pause");
			pause.startMaterial = Material("Start");
			pause.PlanePause = Hidden("PlanePause");
			pause.ButtonAudioName = click;
			AudioPlane audio = Add<AudioPlane>(new GameObject("AudioRandom"));
			audio.buonoMaterial = Material("Good");
			audio.cattivoMaterial = Material("Bad");
			audio.heart = new GameObject("Heart");
			audio.heartZTranslation = -1;
			audio.audioPlane = Hidden("AudioPlane");
			Add<MeshRenderer>(audio.audioPlane);
			audio.planeBlack = new GameObject("PlaneBlack");
			Button win = Add<Button>(Tap("Win", 240, 150));
			win.scene = "Win";
			win.ButtonAudioName = click;
		});

		Engine.Register("Win", () => {
			WinButton back = Add<WinButton>(Tap("Back", 240, 500));
			back.scene = "Crono";
			back.ButtonAudioName = click;
			Button confirm = Add<Button>(Tap("Confirm", 240, 300));
			confirm.scene = "Video";
			confirm.ButtonAudioName = click;
		});

		Engine.Register("Video", () => Add<ExternalVideo>(new GameObject("Video")));
	}

	// A tap on the object's place on the screen; false when no active object has that name.
	public static bool Click(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			return false;
		// Press runs exactly one frame, and a level requested during that frame is loaded at the
		// frame's end, before Click returns.
		Engine.Press(go.transform.position.x, go.transform.position.y);
		return true;
	}

	static T Add<T>(GameObject go) where T : Component
	{
		// The component is added by its type's name, and the result is cast back to T.
		return (T)go.AddComponent(typeof(T).Name);
	}

	static GameObject Tap(string name, float x, float y)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		// Physics.Raycast hits when the press falls inside the localScale box, so a tap counts
		// within 60 of x and 40 of y; Click presses the centre of this box.
		go.transform.localScale = new Vector3(120, 80, 1);
		Add<MeshRenderer>(go);
		Add<Collider>(go);
		return go;
	}

	static GameObject Text(string name, float x, float y, string text)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		Add<TextMesh>(go).text = text;
		Add<MeshRenderer>(go);
		return go;
	}

	static GameObject Hidden(string name)
	{
		GameObject go = new GameObject(name);
		// Inactive objects are skipped by ActiveObjects, Raycast, Camera.main and the engine's
		// Start and Update calls, so their scripts do nothing until the object is activated.
		go.SetActive(false);
		return go;
	}

	static Material Material(string name)
	{
		// The constructor names the material after the shader, and the initializer then replaces
		// that with the given name.
		return new Material(Shader.Find("Diffuse")) { name = name };
	}
}
