using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void TheSceneLoadsAsThePlayerLoadsItAndShowsTheLogin()
	{
		using (var kiosk = new Kiosk())
		{
			PlayerHost.Run(1);

			Assert.DoesNotContain(kiosk.Logged, line => line.StartsWith("[Exception]") || line.StartsWith("[Error]"));
			MainManager main = MainManager.Instance;
			Assert.NotNull(main);
			Assert.NotNull(main.mainUIManager);
			Assert.NotNull(main.resourceManager);
			Assert.NotNull(main.dataBaseInteractiveManager);
			Assert.NotNull(main.orderManager);
			Assert.NotNull(main.shopCartManager);
			Assert.NotNull(main.tryManager);
			Assert.NotNull(main.splitScreenManager);
			Assert.Equal(MainStateStep.InLogin, main.MainState);
			Assert.True(main.mainUIManager.LoginPanel.activeInHierarchy);
		}
	}
}
