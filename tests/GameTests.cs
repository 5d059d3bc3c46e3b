using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// Each test starts at a level of the example, behind the activation gate, with Settings built by "Boot".
	public class GameTests
	{
		static string Level { get { return Application.loadedLevelName; } }

		static void Start(string level)
		{
			Engine.Reset();
			Levels.Register();
			Engine.Load("Boot");
			if (level != "Boot")
				Engine.Load(level);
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
	}
}
