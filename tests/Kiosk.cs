using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide scene: tests that load it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The shop server stand-in as its own process on a free local port.
/// </summary>
public sealed class ShopServerProcess : IDisposable
{
	public readonly string Url;
	Process process;

	public ShopServerProcess()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Url = "http://127.0.0.1:" + port;
		var psi = new ProcessStartInfo("mono", "ShopServer.exe --port " + port)
		{
			WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false, RedirectStandardOutput = true,
		};
		process = Process.Start(psi);
		string first = process.StandardOutput.ReadLine();
		Assert.StartsWith("ShopServer listening", first);
		var output = process.StandardOutput;
		new System.Threading.Thread(() => { try { output.ReadToEnd(); } catch { } }) { IsBackground = true }.Start();
	}

	public string Get(string path)
	{
		using (var client = new WebClient { Encoding = System.Text.Encoding.UTF8 }) return client.DownloadString(Url + path);
	}

	public string Post(string path, string body)
	{
		using (var client = new WebClient { Encoding = System.Text.Encoding.UTF8 })
		{
			client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
			return client.UploadString(Url + path, body);
		}
	}

	public void Dispose()
	{
		if (process == null) return;
		try { process.Kill(); process.WaitForExit(5000); } catch { }
		process = null;
	}
}

/// <summary>
/// The kiosk as the player loads it (KioskScene), in a fresh data folder, against a fresh server stand-in.
/// </summary>
public class Kiosk : IDisposable
{
	public readonly ShopServerProcess Server = new ShopServerProcess();
	// One folder for every test of a run: the language files' paths are fixed once per process (LanguageProperties).
	public static readonly string SharedDataFolder = Path.Combine(Path.GetTempPath(), "kiosk-tests-" + Process.GetCurrentProcess().Id);
	public readonly string DataFolder = SharedDataFolder;
	public MainManager Main { get { return MainManager.Instance; } }
	public MainUIManager UI { get { return MainManager.Instance.mainUIManager; } }

	// What the kiosk logs while it runs (also written on as before).
	public readonly List<string> Logged = new List<string>();
	readonly Action<string> log = PlayerHost.Log;

	public Kiosk(ScreenName screen = ScreenName.Main)
	{
		PlayerHost.Log = line => { lock (Logged) Logged.Add(line); log(line); };
		if (Directory.Exists(DataFolder)) Directory.Delete(DataFolder, true);
		KioskScene.Load(DataFolder, Server.Url, screen);
		PlayerHost.RunFrame();
	}

	/// <summary>A command as a person types it at the player.</summary>
	public string Do(string command)
	{
		string answer = Program.Execute(command);
		PlayerHost.RunFrame();
		return answer;
	}

	public void RunUntil(Func<bool> condition, float seconds = 30)
	{
		Assert.True(PlayerHost.RunUntil(condition, seconds), "timed out");
	}

	public void Login(string account = "tarsier01", string password = "tarsier123")
	{
		Do("type MainUI/LoginPanel/InputField_Account " + account);
		Do("type MainUI/LoginPanel/InputField_Password " + password);
		Do("call AccountManager.reqLogin");
		RunUntil(() => Main.MainState == MainStateStep.InMain);
	}

	public virtual void Dispose()
	{
		Server.Dispose();
		PlayerHost.Reset(DataFolder);
		PlayerHost.Log = log;
	}
}
