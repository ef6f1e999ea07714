/*
 * Runs an update when the form is built: it takes the file name from the first command-line
 * argument, deletes any file of that name in the application folder, and passes the argument and
 * that local path to AutoUpdate together with the progress bar and label. When AutoUpdate raises
 * its finish event, the handler extracts the file at GetSaveUrl into a ZalnotroNT folder at the
 * root of the application's drive and deletes that file. It then writes setup.mtx in the
 * application folder, holding the first matching exe found there, or the folder path if none
 * matches. Errors thrown by Update are shown in the label, not rethrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace auto_setup
{
    public class Form1 : Form
    {
        /// <summary>
        /// Command-line arguments; element 0 is read by both StartupVoid and reqAutoUpdate, so the
        /// form needs at least one argument.
        /// </summary>
        string[] argsValue;

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Kept in a field so onAutoUpdateFinish can read GetSaveUrl after the event fires.
        /// </summary>
        AutoUpdate autoUpdate = null;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Form1(string[] args)
        {
            InitializeComponent();

            argsValue = args;

            // Called after InitializeComponent, so progressBar1 and label1 already exist when
            // Update receives them.
            StartupVoid();
        }

        private void StartupVoid()
        {
            // For example, an argument of C:\tmp\pkg.zip gives pkg.zip, so the local path becomes
            // StartupPath\pkg.zip.
            string setup_value=Path.GetFileName(argsValue[0]);

            if (File.Exists(Application.StartupPath + "\\" + setup_value))
            {
                try
                {
                    // A failed delete is only logged, so the update still goes ahead.
                    File.Delete(Application.StartupPath + "\\" + setup_value);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
            }

            reqAutoUpdate(setup_value);    
        }

        private void reqAutoUpdate(string file)
        {
            autoUpdate = new AutoUpdate(argsValue[0], Application.StartupPath + "\\" + file);

            // Subscribing before Update means the handler is attached even if the event is raised
            // during that call.
            autoUpdate.AutoUpdateFinish += new AutoUpdateState(onAutoUpdateFinish);

            try
            {
                autoUpdate.Update(progressBar1, label1);
            }

            catch (Exception e)
            {
                Console.WriteLine("更新错误：" + e.ToString());
                label1.Text = "更新错误：" + e.Message;
            }
        }

        private void onAutoUpdateFinish()
        {
            Console.WriteLine("完成更新");
            Thread.Sleep(500);

            label1.Text = "下载完成，正在解压中...";
            Thread.Sleep(500);

            if (autoUpdate == null)
            {
                Application.Exit();
                return;
            }

            // If nothing was saved, there is nothing to extract, so the application exits.
            if (!File.Exists(autoUpdate.GetSaveUrl) )
            {
                Application.Exit();
                return;
            }

            ZipHelper zip = new ZipHelper();

            // For example, a StartupPath of D:\apps\setup gives D:\ZalnotroNT.
            string target_dir_path = System.IO.Path.Combine(System.IO.Path.GetPathRoot(Application.StartupPath), "ZalnotroNT");

            if (!Directory.Exists(target_dir_path))
            {
                Directory.CreateDirectory(target_dir_path);
            }

            if (zip.UnZip(autoUpdate.GetSaveUrl, target_dir_path))
            {
                Console.WriteLine("解压成功");
                label1.Text = "解压成功！";
                File.Delete(autoUpdate.GetSaveUrl);

                if (File.Exists(Application.StartupPath + "/setup.mtx"))
                {
                    File.Delete(Application.StartupPath + "/setup.mtx");
                }

                try
                {
                    string writeValue = target_dir_path;
                    System.IO.DirectoryInfo root = new System.IO.DirectoryInfo(target_dir_path);

                    // The callback can run more than once, because a match only ends the search of
                    // its own directory. Comparing writeValue with target_dir_path keeps only the
                    // first exe reported.
                    FindEXEFile(root, (result) =>
                    {
                        if (result != null)
                        {
                            if (writeValue == target_dir_path && File.Exists(result) && result.EndsWith(".exe"))
                            {
                                writeValue = result;
                            }
                        }
                    });

                    // setup.mtx gets a single line: the full exe path, or target_dir_path when no
                    // matching file was found.
                    FileStream mtx = new FileStream(Application.StartupPath + "/setup.mtx", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    StreamWriter sw = new StreamWriter(mtx);

                    sw.WriteLine(writeValue);

                    sw.Close();
                    mtx.Close();
                }
                catch (Exception e)
                {
                    Console.WriteLine("写入安装配置失败：" + e.ToString());
                    MessageBox.Show("写入安装配置失败：" + e.Message);
                }

                Application.Exit();
            }

            else
            {
                Console.WriteLine("解压失败");
                label1.Text = "解压失败！";
                Application.Exit();
            }
        }

        /// <summary>
        /// 查找dir目录下的第一个可执行程序
        /// </summary>
        /// <param name="dir">目录</param>
        private void FindEXEFile(System.IO.DirectoryInfo dir,Action<string> callback)
        {
            //获取用于枚举此目录是文件系统条目的强类型 FileSystemInfo 对象数组。
            foreach (System.IO.FileSystemInfo sysInfo in dir.GetFileSystemInfos())
            {
                //判断是否为文件
                if (sysInfo is System.IO.FileInfo)
                {
                    System.IO.FileInfo fileInfo = (System.IO.FileInfo)sysInfo;

                    // Both checks are case-sensitive, so a file named zalnotront.exe is not
                    // matched.
                    if (fileInfo.Name.Contains("ZalnotroNT") && fileInfo.Name.EndsWith(".exe"))
                    {
                        callback.Invoke(sysInfo.FullName.ToString());
                        // Returning stops only this directory's loop; the caller's loop then
                        // continues with its remaining entries. Entries are checked in the order
                        // GetFileSystemInfos returns them, so a subdirectory listed before a
                        // matching file is searched first.
                        return;
                    }
                }
                //否则，如果为文件夹
                else
                {
                    System.IO.DirectoryInfo dirInfo = (System.IO.DirectoryInfo)sysInfo;
                    // Recurses into each subdirectory with the same callback, so matches at any
                    // depth reach the caller.
                    FindEXEFile(dirInfo,callback);
                }
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void progressBar1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(15, 20);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(482, 25);
            this.progressBar1.TabIndex = 0;
            this.progressBar1.Click += new System.EventHandler(this.progressBar1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "下载更新进度：0%";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 90);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Text = "下载更新";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
