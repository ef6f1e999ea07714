/*
 * Wraps Windows desktop operations for the Unity player as static helpers on one class. They
 * register or remove the executable under the current user's Run key for launch at login, start
 * and kill the on-screen keyboard, relaunch or start executables, and write .lnk shortcuts through
 * Windows Script Host. They also build timestamp-based keys and search a folder tree recursively.
 * The only shared state is the keyboard process handle, which lets a hide call kill exactly the
 * instance an earlier show call started. Registry and keyboard problems end in a Unity log
 * message, while shortcut and search errors propagate to the caller.
 */
using ScriptCoreU;

using System;
using UnityEngine;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;
using  System.Text;
using IWshRuntimeLibrary;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using File = System.IO.File;

/// <summary>
/// Adds ForEach to any sequence, running the action once per item in enumeration order; a null
/// sequence throws when enumeration starts.
/// </summary>
internal static class Extensions
{
    public static void ForEach<T>(this IEnumerable<T> ie,  Action<T> action)
    {
        foreach (var i in ie)
        {
            action(i);
        }
    }
}

namespace ScriptCoreU
{
    public class SystemCoreU {

        /// <summary>
        /// Handle of the keyboard started by ApplicationVirtualKeyboard; it is null before the
        /// first start and after a kill, and it may point at a process that has since exited on its
        /// own.
        /// </summary>
        static Process VirtualKeyboardProcess = null;

        /// <summary>
        /// 自动启动应用程序，跟着系统自带建立， 不限语言，此方法不经过核心类
        /// </summary>
        /// <param name="registryName">在机器注册表上的注册名称</param>
        /// <param name="value">自动启动应用程序的关闭和开启</param>
        public static void ApplicationRegistry(string registryName, bool value)
        {
            // A null, empty or whitespace-only name is refused with a log message, and the
            // registry is not touched.
            if(registryName == null || registryName.Trim() == string.Empty) {
                Debug.Log("必须指定在机器注册表上的注册名称");
                return;

            } else {
                if(value) {
                    // The stored value is the full path of the running executable, so login
                    // launches this same file.
                    string path = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                    Debug.Log(path);
                    try {
                        RegistryKey r1key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                        if(r1key == null) {
                            // The Run key is created under the current user when it is missing, so
                            // the value can still be written.
                            r1key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                        }
                        /*判断程序名称是否存在，如果当前情况不存在则保存，如果存在则跳过步骤*/
                        if(r1key.GetValue(registryName) == null) {
                            // An existing value is left alone, so a name already registered to a
                            // different path keeps that old path.
                            r1key.SetValue(registryName, path);
                        }
                        r1key.Close();
                    } catch(Exception error) {
                        Debug.Log(path + "，错误信息：" + error);

                    } finally {
                        // The finally block reopens the key and logs the resulting on/off state
                        // whether or not the write threw; if the key cannot be opened, nothing is
                        // logged.
                        RegistryKey r1key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                        if(r1key != null) {
                            if(r1key.GetValue(registryName) == null) {
                                Debug.Log("开机自启动为关闭");

                            } else {
                                Debug.Log("开机自启动为打开");
                            }
                            r1key.Close();
                        }
                    }
                } else {
                    try {
                        RegistryKey r1key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                        if(r1key == null) {
                            r1key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                        }
                        if(r1key.GetValue(registryName) != null) {
                            // Passing false means that a value removed in the meantime does not
                            // throw.
                            r1key.DeleteValue(registryName, false);
                        }
                        r1key.Close();
                    } catch(Exception error) {
                        Debug.Log("错误信息：" + error);

                    } finally {
                        RegistryKey r1key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                        if(r1key != null) {
                            if(r1key.GetValue(registryName) == null) {
                                Debug.Log("开机自启动为关闭");

                            } else {
                                Debug.Log("开机自启动为打开");
                            }
                            r1key.Close();
                        }
                    }

                }
            }
        }
        /// <summary>
        /// 调用虚拟软键盘
        /// </summary>
        /// <param name="state">是否开启</param>
        public static void ApplicationVirtualKeyboard(bool state = true)
        {
            if(state) {
                // A keyboard is started only when none is tracked or the tracked one has exited,
                // so repeated show calls do not stack several keyboards.
                if(VirtualKeyboardProcess == null || VirtualKeyboardProcess.HasExited) {
                    if(File.Exists((Environment.SystemDirectory + "\\osk.exe"))) {
                        VirtualKeyboardProcess = Process.Start("osk.exe");
                    } else {
                        Debug.Log("找不到osk.exe键盘程序");
                    }
                }
            } else {
                // Hiding kills only the process this class started, so a keyboard opened elsewhere
                // stays open; the handle is cleared so the next show starts a new one.
                if(VirtualKeyboardProcess != null && !VirtualKeyboardProcess.HasExited) {
                    VirtualKeyboardProcess.Kill();
                    VirtualKeyboardProcess = null;
                }

            }
        }

        /// <summary>
        /// 重启自己的应用程序
        /// </summary>
        public static void ApplicationRestart()
        {
            // The path is the running player executable, and it is launched
            // before Application.Quit ends the current process.
            string file = Process.GetCurrentProcess().MainModule.FileName;
            Process.Start(file);
            // Close the current process
            Application.Quit();

        }
        /// <summary>
        /// 重新启动一个应用程序
        /// </summary>
        /// <param name="exeFileName">exe全路径文件名，必须是exe文件，否则不执行</param>
        public static void ApplicationProcessStart(string exeFileName)
        {
            // All four checks must pass, or the call silently does nothing; EndsWith is
            // case-sensitive, so a name ending in ".EXE" is skipped.
            if(exeFileName != null && exeFileName.Trim() != string.Empty && File.Exists(exeFileName) && exeFileName.EndsWith(".exe")) {
                Process.Start(exeFileName);
            }
        }
        /// <summary>
        /// 创建桌面快捷方式
        /// </summary>
        /// <param name="shortcutName">快捷方式的名称</param>
        /// <param name="targetPath">调用的路径</param>
        /// <param name="description">功能说明，很多情况下可能没有显示</param>
        /// <param name="iconLocation">图片保存路径</param>
        public static void fireShortcutOnDesktop(
			string shortcutName,
			string targetPath,
			string description = null,
			string iconLocation = null
		) {
            //获取桌面的目录
            string directory=Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            // Delegates to fireShortcut with the user's desktop folder as the directory.
            fireShortcut(directory, shortcutName, targetPath, description, iconLocation);

        }
        /// <summary>
		/// 创建快捷方式
        /// </summary>
        /// <param name="directory">快捷方式保存地址</param>
        /// <param name="shortcutName">快捷方式名称</param>
        /// <param name="targetPath">执行快捷方式时的目标文件夹</param>
        /// <param name="description">文件说明，可忽略</param>
        /// <param name="iconLocation">图标地址，可忽略</param>
        public static void fireShortcut(string directory, string shortcutName, string targetPath, string description = null, string iconLocation = null)
        {
            // The folder is created first so that saving the .lnk file does not fail because the
            // folder is missing.
            if (!Directory.Exists(directory)) {
                Directory.CreateDirectory(directory);
            }
            // For directory D:\Apps and shortcutName "Kiosk", this gives D:\Apps\Kiosk.lnk.
            string shortcutPath=Path.Combine(directory,string.Format("{0}.lnk",shortcutName));
            WshShell shell = new WshShellClass();
            IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(shortcutPath);//创建快捷方式对象
            shortcut.TargetPath = targetPath;//指定目标路径

            // For target D:\Apps\Kiosk.exe, the shortcut starts in D:\Apps.
            shortcut.WorkingDirectory = Path.GetDirectoryName(targetPath);//设置起始位置
            shortcut.WindowStyle = 1;//设置运行方式，默认为常规窗口
            shortcut.Description = description;//设置备注
            shortcut.IconLocation = string.IsNullOrEmpty(iconLocation) ? targetPath : iconLocation;//设置图标路径
            shortcut.Save();//保存快捷方式
        }

		/// <summary>
        /// 生成的key码
        /// </summary>
        /// <param name="size">值必须大于18小于1000</param>
        /// <returns>如果我们制定key。则相同key同一毫秒只会有一个。</returns>
        public static string madeKey(int size = 18)
        {
	        StringBuilder keyBulider = new StringBuilder();
	        // The timestamp is 18 digits: 4 for the year, 2 each for month, day, hour, minute and
	        // second, and 4 for ten-thousandths of a second.
	        keyBulider.Append(DateTime.Now.ToString("yyyyMMddHHmmssffff"));
	        // Only sizes above 18 add random digits, so size 20 appends 2 digits from 0 to 9 for
	        // 20 characters in all; any size of 18 or less still returns the bare 18-digit
	        // timestamp.
	        if(size > 18) {
		        for(int i = 0; i < size - 18; i++) {
			        // Keys made within the same ten-thousandth of a second match in their
			        // timestamp part and can differ only by chance in these random digits.
			        keyBulider.Append(string.Format("{0}", UnityEngine.Random.Range(0, 10)));
		        }
	        }
	        return keyBulider.ToString();
        }

        /// <summary>
        /// 搜索包含指定名字的文件，不过不建议把这方法放到循环里面使用
        /// </summary>
        /// <param name="dir">搜索目录</param>
        /// <param name="targetName">文件名</param>
        /// <param name="callback">找到之后的回调方法</param>
        public static void FindFile(DirectoryInfo dir, string targetName,Action<string> callback)
        {
            // Lists the files and subdirectories of this level only; the recursion below goes
            // deeper, and an unreadable directory throws out of the whole search.
            FileSystemInfo[] fileinfo = dir.GetFileSystemInfos();  //返回目录中所有文件和子目录
            bool found = false;

            foreach(FileSystemInfo i in fileinfo) {
                if(i is FileInfo)            //判断是否为文件
                {
                    FileInfo file = (FileInfo)i;

                    // Matching is a case-sensitive substring test on the name, so "log" matches
                    // "backlog.txt" but not "LOG.txt".
                    if(!found && file.Name.Contains(targetName)) {

                        callback.Invoke(file.FullName.ToString()); //找到文件返回路径完整的文件名

                        // Later files in this directory are skipped while its subdirectories are
                        // still searched, so the callback can fire once for each directory that
                        // holds a match.
                        found = true;

                    }

                } else {
                    DirectoryInfo subdir = (DirectoryInfo)i;
                    FindFile(subdir, targetName, callback);
                }

            }

        }
    }
}
