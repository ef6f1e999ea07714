using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// What the kiosk's Unity scene gives the scripts: its objects by the names the code looks up, with
/// their components. The engine stand-in fills the serialized fields and runs Awake/Start (PLAN.md "The scene").
/// The player and the tests load the scene only through here.
/// </summary>
public static class KioskScene
{
	// The shipped data (language files, luminosity.xml, COM.txt), copied beside the player by its build.
	public static string ShippedAssets
	{
		get { return Path.Combine(Path.GetDirectoryName(typeof(KioskScene).Assembly.Location), "Assets"); }
	}

	/// <summary>
	/// Points every outside address of the code at one server (scheme, host and port; paths stay).
	/// </summary>
	public static void PointServersAt(string server)
	{
		Uri to = new Uri(server);
		foreach (Type type in new[] { typeof(ConstManager), typeof(FaceppSDK.FaceppConstantManager) })
		{
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				string url = f.FieldType == typeof(string) && !f.IsLiteral ? (string)f.GetValue(null) : null;
				if (url == null || !url.StartsWith("http")) continue;
				Uri from = new Uri(url);
				f.SetValue(null, to.GetLeftPart(UriPartial.Authority) + from.PathAndQuery);
			}
		}
		PusherClient.Pusher.Host = to.Authority;
	}

	/// <summary>
	/// Loads the scene into a data folder (made from the shipped assets when it has none).
	/// </summary>
	public static void Load(string dataFolder, string server, ScreenName screen = ScreenName.Main)
	{
		dataFolder = Path.GetFullPath(dataFolder);
		if (!Directory.Exists(Path.Combine(dataFolder, "StreamingAssets"))) CopyTree(ShippedAssets, dataFolder);
		PlayerHost.Reset(dataFolder);
		PointServersAt(server);

		PlayerHost.CreateSceneObject(ConstManager.PanxTracker, null, typeof(Tracker));
		PlayerHost.CreateSceneObject("Video", null, typeof(VideoController));
		foreach (string camera in new[] { "MainCamera", "VideoCamera" })
			for (int i = 1; i <= 4; i++) PlayerHost.CreateSceneObject(camera + "0" + i, null, typeof(Camera));
		PlayerHost.CreateSceneObject(ConstManager.CaptureScreenshotCamera, null, typeof(Camera));

		GameObject hub = PlayerHost.CreateSceneObject(ConstManager.CSharpManager, null, HubComponents);
		hub.GetComponent<MainManager>().MainScreen = screen;
		GameObject ui = PlayerHost.CreateSceneObject(ConstManager.MainUIManager, null, typeof(MainUIManager));
		foreach (Type controller in UIControllers) PlayerHost.CreateSceneObject(controller.Name, ui.transform, controller);

		PlayerHost.LoadScene(typeof(MainManager));
	}

	// The hub object: MainManager and the managers it and the others get from it.
	static readonly Type[] HubComponents =
	{
		typeof(MainManager), typeof(MainDetailManager), typeof(ResourceManager), typeof(OrderManager),
		typeof(ShopCartManager), typeof(DataBaseInteractiveManager), typeof(TryManager), typeof(MeasureNativeController),
		typeof(OnScreenKeyboardController), typeof(SplitScreenManager), typeof(ShareScreenshotManager),
		typeof(ClassificationManager), typeof(TryForContrastController), typeof(PusherController), typeof(TrackerDataManager),
	};

	// The UI controllers that the editor wires to buttons, each on its own object under MainUI.
	static readonly Type[] UIControllers =
	{
		typeof(AccountManager),
	};

	static void CopyTree(string from, string to)
	{
		foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
			Directory.CreateDirectory(dir.Replace(from, to));
		Directory.CreateDirectory(to);
		foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
			File.Copy(file, file.Replace(from, to), true);
	}
}
