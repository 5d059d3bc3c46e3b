using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class GameTests
	{
		public GameTests()
		{
			Engine.Reset();
		}

		[Fact]
		public void ActivationGateSendsANewUserToTheActivationLevel()
		{
			Engine.Register("Boot", () => {
				Check check = (Check)new GameObject("Check").AddComponent("Check");
				check.MainScene = "Intro";
				check.CheckScene = "Activation";
			});
			Engine.Register("Activation", () => { });
			Engine.Load("Boot");
			Engine.Frame();
			Assert.Equal("Activation", Application.loadedLevelName);
		}
	}
}
