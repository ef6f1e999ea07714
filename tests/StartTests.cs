using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void TheSceneLoadsAsThePlayerLoadsItAndShowsTheLogin()
	{
		var logged = new List<string>();
		System.Action<string> log = PlayerHost.Log;
		PlayerHost.Log = line => logged.Add(line);
		try
		{
			using (var kiosk = new Kiosk())
			{
				PlayerHost.Run(1);

				Assert.DoesNotContain(logged, line => line.StartsWith("[Exception]") || line.StartsWith("[Error]"));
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
		finally { PlayerHost.Log = log; }
	}
}
