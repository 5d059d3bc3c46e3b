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
			Console.SetOut(output);
		}

		static string Level { get { return Application.loadedLevelName; } }

		static void Start(string level)
		{
			Engine.Reset();
			Levels.Register();
			Engine.Load("Boot");
			if (level != "Boot")
				Engine.Load(level);
		}

		static T Get<T>(string name) where T : Component
		{
			return (T)GameObject.Find(name).GetComponent(typeof(T));
		}

		static void Click(string name)
		{
			Assert.True(Levels.Click(name), name + " is not on the screen");
		}

		[Fact]
		public void ActivationGateSendsANewUserToTheActivationLevel()
		{
			Start("Boot");
			Engine.Frame();
			Assert.Equal("Activation", Level);
		}

		[Fact]
		public void StartButtonOfTheMainMenuOpensThePlayers()
		{
			Start("Main");
			Click("Start");
			Assert.Equal("Players", Level);
		}

		[Fact]
		public void SoundThatFallsDueWhileAnotherPlaysStartsOnceAfterIt()
		{
			Start("Crono");
			Get<Settings>("Settings").countDownSeconds = 300;
			AudioRandom audio = Get<AudioRandom>("Settings");
			foreach (AudioClip clip in new[] { audio.positiveAudioClip[0], audio.negativeAudioClip[0] })
				clip.length = 150;
			List<float> starts = new List<float>();
			while (Level == "Crono") {
				output.GetStringBuilder().Clear();
				Engine.Frame();
				foreach (string line in output.ToString().Split('\n'))
					if (Regex.IsMatch(line.Trim(), @"^\d+ \d+$"))
						starts.Add(Time.time);
			}
			// Two sounds are set for 300 s; the second falls due while the first plays, and waits for its end.
			Assert.Equal(2, starts.Count);
			Assert.InRange(starts[1] - starts[0], 150, 165);
		}
	}
}
