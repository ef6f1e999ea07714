using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

// The updater as a user starts it: `mono auto_setup.exe URL` in a window (Xvfb), fed by a local HTTP server.
public class UpdaterTests : IDisposable
{
    readonly string appDir = Path.Combine(Path.GetTempPath(), "updater-" + Guid.NewGuid().ToString("N"));
    readonly string targetDir = Path.Combine(Path.GetPathRoot(Path.GetTempPath()), "ZalnotroNT");
    readonly HttpListener server = new HttpListener();
    readonly int port;
    byte[] served;

    public UpdaterTests()
    {
        Directory.CreateDirectory(appDir);
        string bin = AppDomain.CurrentDomain.BaseDirectory;
        foreach (string f in Directory.GetFiles(bin, "*.dll").Concat(Directory.GetFiles(bin, "auto_setup.exe*")))
            File.Copy(f, Path.Combine(appDir, Path.GetFileName(f)));
        if (Directory.Exists(targetDir)) Directory.Delete(targetDir, true);

        var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        probe.Start(); port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    var ctx = server.GetContext();
                    ctx.Response.ContentLength64 = served.Length;
                    ctx.Response.OutputStream.Write(served, 0, served.Length);
                    ctx.Response.Close();
                }
            }
            catch { }
        }) { IsBackground = true }.Start();
    }

    public void Dispose()
    {
        server.Close();
        Directory.Delete(appDir, true);
        if (Directory.Exists(targetDir)) Directory.Delete(targetDir, true);
    }

    string RunUpdater()
    {
        var psi = new ProcessStartInfo("mono", "auto_setup.exe http://127.0.0.1:" + port + "/ZalnotroNT_2.zip")
        {
            WorkingDirectory = appDir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true,
        };
        psi.EnvironmentVariables["MONO_IOMAP"] = "all";
        using (var p = Process.Start(psi))
        {
            string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
            Assert.True(p.WaitForExit(60000), "the updater did not exit");
            return output;
        }
    }

    [Fact]
    public void DownloadsUnzipsAndNamesTheExeInSetupMtx()
    {
        var ms = new MemoryStream();
        using (var zip = new ZipOutputStream(ms) { IsStreamOwner = false })
        {
            foreach (string name in new[] { "readme.txt", "bin/ZalnotroNT_Kiosk.exe" })
            {
                zip.PutNextEntry(new ZipEntry(name));
                byte[] data = new byte[200000];
                new Random(1).NextBytes(data);
                zip.Write(data, 0, data.Length);
            }
        }
        served = ms.ToArray();

        string output = RunUpdater();

        Assert.Contains("解压成功", output);
        Assert.True(File.Exists(Path.Combine(targetDir, "readme.txt")));
        string exe = Path.Combine(targetDir, "bin", "ZalnotroNT_Kiosk.exe");
        Assert.True(File.Exists(exe));
        Assert.False(File.Exists(Path.Combine(appDir, "ZalnotroNT_2.zip")));
        Assert.Equal(exe, File.ReadAllText(Path.Combine(appDir, "setup.mtx")).Trim());
    }

    [Fact]
    public void AZipThatDoesNotUnzipFailsWithoutSetupMtx()
    {
        served = System.Text.Encoding.ASCII.GetBytes("this is not a zip file");

        string output = RunUpdater();

        Assert.Contains("解压失败", output);
        Assert.False(File.Exists(Path.Combine(appDir, "setup.mtx")));
    }
}
