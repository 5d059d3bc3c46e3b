using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// Each test starts at a level of the example, behind the activation gate, with Settings built by "Boot".
	public class GameTests
	{
		readonly StringWriter output = new StringWriter();

		public GameTests()
		{
			// xUnit builds a new instance for each test, so each test captures its console output
			// in its own empty writer.
			Console.SetOut(output);
		}

		static string Level { get { return Application.loadedLevelName; } }

		static Settings Settings { get { return Get<Settings>("Settings"); } }

		/// <summary>
		/// Reset also clears the level table, so Register must come after it; the second Load
		/// destroys whatever Boot did not keep.
		/// </summary>
		static void Start(string level)
		{
			Engine.Reset();
			Levels.Register();
			Engine.Load("Boot");
			if (level != "Boot")
				Engine.Load(level);
		}

		/// <summary>
		/// Throws if no active object has that name; a missing component just gives null.
		/// </summary>
		static T Get<T>(string name) where T : Component
		{
			return (T)GameObject.Find(name).GetComponent(typeof(T));
		}

		static string Text(string name)
		{
			return Get<TextMesh>(name).text;
		}

		static void Click(string name)
		{
			Assert.True(Levels.Click(name), name + " is not on the screen");
		}

		static void RunWhile(string level, float seconds)
		{
			// The condition is checked before each frame, so the loop stops without another frame
			// once the level has changed; 2 s is at most 20 frames.
			for (float end = Time.time + seconds; Level == level && Time.time < end; )
				Engine.Frame();
		}

		[Fact]
		public void ActivationGateSendsANewUserToTheActivationLevel()
		{
			// Reset deleted every pref, so PlayerPrefs.GetInt gives 0 for any key read in this
			// first frame.
			Start("Boot");
			Engine.Frame();
			Assert.Equal("Activation", Level);
		}

		[Fact]
		public void PlayClicksShowsTheIntroMovieThenGoesThroughTheGate()
		{
			Start("Intro");
			Click("Play");
			Assert.True(Get<AudioSource>("Play").isPlaying);
			Engine.Run(1);
			Assert.Contains("Playing movie intro.mp4", output.ToString());
			Assert.Equal("Activation", Level);
		}

		[Fact]
		public void SkipGoesThroughTheGateWithoutTheMovie()
		{
			Start("Intro");
			Click("Skip");
			Assert.Equal("Activation", Level);
			Assert.DoesNotContain("Playing movie", output.ToString());
		}

		[Fact]
		public void LevelButtonsLoadTheirLevel()
		{
			Start("Main");
			Click("Start");
			Assert.Equal("Players", Level);
			Start("Timer");
			Click("Next");
			Assert.Equal("Loading", Level);
		}

		[Fact]
		public void CardsLeavesTheMusicBehind()
		{
			Start("Main");
			Engine.Frame();
			Click("Cards");
			Assert.Equal("Loading", Level);
			Assert.Null(GameObject.Find("Music"));
		}

		[Fact]
		public void PlayerButtonSetsThePlayersAndTheirTime()
		{
			Start("Players");
			Click("Players3");
			Assert.Equal("Timer", Level);
			Assert.Equal(3, Settings.playerNumber);
			// One frame runs the new level's Start messages before the text is read.
			Engine.Frame();
			Assert.Equal("15:00", Text("Time"));
		}

		[Fact]
		public void PlusAndMinusChangeTheTimeByFiveMinutes()
		{
			Start("Timer");
			// From the default 10:00, 600 s: one Plus gives 15:00, 900 s, and two Minus then give
			// 05:00, 300 s.
			Click("Plus");
			Assert.Equal("15:00", Text("Time"));
			Assert.Equal(900, Settings.timerTime);
			Click("Minus");
			Click("Minus");
			Assert.Equal("05:00", Text("Time"));
			Assert.Equal(300, Settings.countDownSeconds);
		}

		[Fact]
		public void TimeStopsAtItsMinimumAndMaximum()
		{
			Start("Timer");
			// Two Minus from 10:00 reach the 05:00 floor; six Plus from there would pass 30:00 but
			// stop at 1800 s.
			for (int i = 0; i < 2; i++)
				Click("Minus");
			Assert.Equal("05:00", Text("Time"));
			for (int i = 0; i < 6; i++)
				Click("Plus");
			Assert.Equal("30:00", Text("Time"));
			Assert.Equal(1800, Settings.countDownSeconds);
		}

		[Fact]
		public void TapOnNoButtonChangesNothing()
		{
			Start("Players");
			// A point near the top-left of the 480 by 800 screen, where no collider's box is
			// expected.
			Engine.Press(10, 790);
			Assert.Equal("Players", Level);
			Assert.Equal(0, Settings.playerNumber);
			Start("Timer");
			Engine.Press(10, 790);
			Assert.Equal("10:00", Text("Time"));
			Assert.Equal(600, Settings.countDownSeconds);
		}

		[Fact]
		public void CountDownShowsTheTimeLeftAndEndsWithTheVideo()
		{
			Start("Crono");
			Settings.countDownSeconds = 65;
			// Fifteen frames from 65 s leave 01:03 shown; Video should follow between 64 and 65.5
			// s of game time.
			Engine.Run(1.5f);
			Assert.Equal("01:03", Text("CountDown"));
			RunWhile("Crono", 70);
			Assert.Equal("Video", Level);
			Assert.InRange(Time.time, 64, 65.5f);
		}

		[Fact]
		public void PauseStopsTheTimerAndResumeRestartsIt()
		{
			Start("Crono");
			Engine.Run(1.5f);
			Click("Pause");
			string paused = Text("CountDown");
			Engine.Run(3);
			Assert.Equal(paused, Text("CountDown"));
			Assert.NotNull(GameObject.Find("PlanePause"));
			// In the stub a material's name is its shader's name, so it tells which picture the
			// button shows.
			Assert.Equal("Start", Get<Renderer>("Pause").material.name);
			Click("Pause");
			Engine.Run(2);
			Assert.NotEqual(paused, Text("CountDown"));
			Assert.Null(GameObject.Find("PlanePause"));
			Assert.Equal("Pause", Get<Renderer>("Pause").material.name);
		}

		[Fact]
		public void WinScreenPausesTheTimerUntilBack()
		{
			Start("Crono");
			Engine.Run(1.5f);
			Click("Win");
			Engine.Frame();
			string paused = Settings.textTime;
			Engine.Run(3);
			Assert.Equal(paused, Settings.textTime);
			Click("Back");
			Assert.Equal("Crono", Level);
			Engine.Run(2);
			Assert.NotEqual(paused, Settings.textTime);
		}

		[Fact]
		public void MainMenuResetsTheTimer()
		{
			Start("Crono");
			Settings.countDownSeconds = 300;
			Engine.Run(1.5f);
			Engine.Load("Main");
			Engine.Frame();
			Assert.False(Settings.b_isCountDownActive);
			Assert.Equal("", Settings.textTime);
			Assert.Equal(600, Settings.countDownSeconds);
		}

		[Fact]
		public void RandomSoundShowsItsPlaneAndMovesTheHeartUntilItEnds()
		{
			Start("Crono");
			Settings.countDownSeconds = 300;
			// At most 3000 frames, 300 s, stopping in the frame the plane appears.
			for (int i = 0; i < 3000 && GameObject.Find("AudioPlane") == null; i++)
				Engine.Frame();
			AudioClip clip = Get<AudioSource>("Settings").clip;
			Assert.Equal(clip.name, Get<Renderer>("AudioPlane").material.name);
			// The Heart sits at z -1 while the clip plays and at 0 once it has ended, about two
			// frames later.
			Assert.Equal(-1, GameObject.Find("Heart").transform.position.z);
			Engine.Run(clip.length + 0.2f);
			Assert.Null(GameObject.Find("AudioPlane"));
			Assert.Equal(0, GameObject.Find("Heart").transform.position.z);
			// The round runs out, the main menu resets the timer, and the next round, at 600 s, is given its own sounds.
			RunWhile("Crono", 300);
			RunWhile("Video", 2);
			Engine.Frame();
			Engine.Load("Crono");
			for (int i = 0; i < 2000 && GameObject.Find("AudioPlane") == null; i++)
				Engine.Frame();
			Assert.NotNull(GameObject.Find("AudioPlane"));
		}

		[Fact]
		public void SoundThatFallsDueWhileAnotherPlaysStartsOnceAfterIt()
		{
			Start("Crono");
			Settings.countDownSeconds = 300;
			AudioRandom audio = Get<AudioRandom>("Settings");
			// Stretching both first clips to 150 s lets a second sound fall due while one plays.
			foreach (AudioClip clip in new[] { audio.positiveAudioClip[0], audio.negativeAudioClip[0] })
				clip.length = 150;
			List<float> starts = new List<float>();
			while (Level == "Crono") {
				// Clearing the output each frame dates each line of two numbers to the frame that
				// wrote it, counted as a sound's start.
				output.GetStringBuilder().Clear();
				Engine.Frame();
				foreach (string line in output.ToString().Split('\n'))
					if (Regex.IsMatch(line.Trim(), @"^\d+ \d+$"))
						starts.Add(Time.time);
			}
			// Two sounds are set for 300 s; the second falls due while the first plays, and waits for its end.
			Assert.Equal(2, starts.Count);
			// The second start comes 150 to 165 s after the first, once the first clip has ended.
			Assert.InRange(starts[1] - starts[0], 150, 165);
		}

		[Fact]
		public void VideoPlaysTheWinMovieAfterWinAndTheLoseMovieAfterCrono()
		{
			Start("Win");
			Click("Confirm");
			RunWhile("Video", 2);
			Assert.Contains("Playing movie win.mp4", output.ToString());
			Assert.Equal("Main", Level);
			Start("Crono");
			// A 2-s round, given up to 3 s, must end and load Video, which plays the lose movie.
			Settings.countDownSeconds = 2;
			RunWhile("Crono", 3);
			RunWhile("Video", 2);
			Assert.Contains("Playing movie lose.mp4", output.ToString());
			Assert.Equal("Main", Level);
		}

		[Fact]
		public void LoadingWaitsItsMinimumTimeThenTurnsTheARLevelOn()
		{
			Start("Loading");
			Engine.Run(1.5f);
			Assert.Equal("Loading", Level);
			Assert.True(Get<ProgressBar>("LoadingBar").lerpingValue > 0);
			Engine.Run(2.5f);
			Assert.Equal("AR", Level);
			Assert.NotNull(GameObject.Find("Tracker1"));
			Assert.NotNull(GameObject.Find("Tracker2"));
			Assert.True(GameObject.Find("ARCamera").camera.enabled);
			Assert.NotNull(GameObject.Find("ARButton"));
			Assert.Null(GameObject.Find("LoadingBar"));
		}

		[Fact]
		public void ARButtonStaysAtTheBottomAndOpensTheCountDown()
		{
			Start("Loading");
			Engine.Run(4);
			// 800 / 8 = 100 in integer division.
			Assert.Equal(Screen.height / 8, GameObject.Find("ARButton").transform.position.y);
			Click("ARButton");
			Assert.Equal("Crono", Level);
		}

		[Fact]
		public void ARCheckPlaneStaysAtTheBottom()
		{
			Start("AR");
			Engine.Run(0.2f);
			Vector3 position = GameObject.Find("ARCheck").transform.position;
			// Half the width and an eighth of the height: (240, 100).
			Assert.Equal(new[] { Screen.width / 2f, Screen.height / 8f }, new[] { position.x, position.y });
		}

		[Fact]
		public void RulesTextIsWrappedToItsWidth()
		{
			Start("Main");
			Engine.Frame();
			string[] lines = Text("Rules").Split('\n');
			Assert.True(lines.Length > 1);
			foreach (string line in lines)
				Assert.InRange(line.Length * 10, 1, Get<TextWrap>("Rules").textWidth);
		}
	}
}
