/*
 * Downloads a .zip asynchronously with WebClient and unzips it into a "ZallaVex" folder beside the
 * archive. It then looks through the extracted files for one whose name contains "ZallaVex". fire
 * stores the paths and callbacks in static fields and starts the download. The completion handler
 * only sets a flag. Update on a hidden helper object polls that flag, unzips, calls the install
 * callback, and destroys itself.
 */
using System;
using System.Net;
using System.IO;
using UnityEngine;
using System.Diagnostics;

public class InstallHelper : MonoBehaviour {
	private static bool initialized = false;

	private static bool download = false;
	private static Stopwatch stopwatch;
	private static String install;
	private static String save;
	private static Action<long, long, string> progressDelegate;
	private static Action<bool> finishDelegate;
	private static Action<bool, string> installDelegate;

	/// <summary>
	/// Makes sure a GameObject carrying this component exists so that Update runs. Update clears
	/// the initialized flag after each install.
	/// </summary>
	private static void Initialize()
	{
		if (!initialized)
		{
			initialized = true;
            GameObject attachmentObject = GameObject.Find("InstallHelper_ZallaVex");
            if(attachmentObject == null)
            {
                GameObject gameObject = new GameObject("InstallHelper_ZallaVex");
                gameObject.AddComponent<InstallHelper>();
            }
            else
            {
                InstallHelper installHelper = attachmentObject.GetComponent<InstallHelper>();
                if(installHelper == null)
                {
                    GameObject gameObject = new GameObject("InstallHelper_ZallaVex");
                    gameObject.AddComponent<InstallHelper>();
                }
            }
		}
	}

	void Start () {
	}
	
	void Update () {
		// The flag is cleared first, so one finished download is processed only once.
		if (download && install != null && save != null)
		{
			download = false;
			ZipHelper zipHelper = new ZipHelper();
			bool isBool = false;
			string application_path = null;
			if (zipHelper.UnZip(install, save))
			{
				UnityEngine.Debug.Log("解压成功");
				if (File.Exists(install))
				{
					File.Delete(install);
				}
                DirectoryInfo directoryInfo = new DirectoryInfo(save);
                // Only non-null results are kept, so a later file that does not match cannot erase
                // a path already found.
                findFile(directoryInfo, (result) =>
                {
                    if (result != null)
                    {
                        application_path = result;
                        isBool = true;
                    }
                });
			}
			else
			{
				UnityEngine.Debug.Log("解压失败");
			}
			// Resetting these fields lets a later fire call create a fresh helper object.
			install = null;
			save = null;
			initialized = false;
			if (installDelegate != null)
			{
				installDelegate(isBool, application_path);
			}
			if (this != null)
			{
				DestroyImmediate(this.gameObject);
			}
		}
	}

	/// <summary>
	/// Returns silently unless the URL ends in ".zip" and both strings are non-blank. For example,
	/// ".../pkg.zip" with "/data" gives install "/data/pkg.zip" and save "/data/ZallaVex".
	/// </summary>
	public static void fire(string downloadUrl, string saveUrl, Action<long, long, string> _progress = null, Action<bool> _finish = null, Action<bool, string> _install = null)
	{
		if (downloadUrl == null || downloadUrl.Trim().Equals("") ||
			!downloadUrl.EndsWith(".zip") ||
			saveUrl == null || saveUrl.Trim().Equals(""))
		{
			return;
		}
		Initialize();
		progressDelegate = _progress;
		finishDelegate = _finish;
		installDelegate = _install;
		var fileArray = downloadUrl.Split('/');
		if (saveUrl.EndsWith("/"))
		{
			install = saveUrl + fileArray[fileArray.Length - 1];
			save = saveUrl + "ZallaVex";
		}
		else
		{
			install = saveUrl + "/" + fileArray[fileArray.Length - 1];
			save = saveUrl + "/ZallaVex";
		}
		// A leftover archive with the same name is removed before the download writes to that
		// path.
		if (File.Exists(install))
		{
			File.Delete(install);
		}
		using (WebClient webClient = new WebClient())
		{
			if (stopwatch == null)
			{
				stopwatch = new Stopwatch();
			}
			stopwatch.Start();
			// The ProgressChanged event is raised periodically 
			// throughout the file download operation.
			webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
			// 文件写完（关闭）后才解压：进度到100%时文件可能还没写完
			webClient.DownloadFileCompleted += (sender, e) => { download = true; };
			webClient.DownloadFileAsync(new Uri(downloadUrl), install);
		}
	}

	private static void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
	{
		if (progressDelegate != null)
		{
			// Sizes are whole megabytes from integer division, so 5,500,000 bytes reports as 5.
			progressDelegate(e.BytesReceived / 1024 / 1024, e.TotalBytesToReceive / 1024 / 1024, e.ProgressPercentage.ToString());
		}
		// Finish fires only when the percentage is 100 and the byte counts match. Clearing the
		// stopwatch makes the next fire create a new one.
		if (e.ProgressPercentage == 100 && e.BytesReceived == e.TotalBytesToReceive)
		{
			if (finishDelegate != null)
			{
				finishDelegate(true);
			}
			stopwatch.Reset();
			stopwatch = null;
		}
	}

	/// <summary>
	/// Searches the folder tree depth-first. Within one folder it stops at the first matching file,
	/// but parent folders go on searching, so a later match overwrites an earlier one.
	/// </summary>
	private void findFile(DirectoryInfo dir, Action<string> callback)
	{
		var fileinfo = dir.GetFileSystemInfos();
		foreach (var info in fileinfo)
		{
			if (info is FileInfo)
			{
                FileInfo Fileinfo = (FileInfo)info;
                if (Fileinfo.Name.Contains("ZallaVex"))
				{
					callback(Fileinfo.FullName.ToString());
					break;
				}
                else
                {
                    callback(null);
                }
			}
			else
			{
                DirectoryInfo infoDirectory = (DirectoryInfo)info;
				findFile(infoDirectory, callback);
			}
		}
	}
}
