using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace auto_setup
{
    public delegate void AutoUpdateState();

    /// <summary>
    /// 下载更新包，进度显示在进度条和文字上，完成后在窗口线程上通知
    /// </summary>
    public class AutoUpdate
    {
        string url;
        string savePath;

        public event AutoUpdateState AutoUpdateFinish;

        public AutoUpdate(string url, string savePath)
        {
            this.url = url;
            this.savePath = savePath;
        }

        public string GetSaveUrl
        {
            get { return savePath; }
        }

        /// <summary>
        /// 异步下载，窗口不会卡住；进度和完成都交回调用线程（窗口线程）处理
        /// </summary>
        public void Update(ProgressBar progressBar, Label label)
        {
            WebClient client = new WebClient();
            SynchronizationContext ui = new WindowsFormsSynchronizationContext();

            client.DownloadProgressChanged += (sender, e) => ui.Post(_ =>
            {
                progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, e.ProgressPercentage));
                label.Text = "下载更新进度：" + e.ProgressPercentage + "%";
            }, null);

            client.DownloadFileCompleted += (sender, e) =>
            {
                client.Dispose();

                if (e.Error != null)
                {
                    Console.WriteLine("下载错误：" + e.Error.Message);

                    if (File.Exists(savePath))
                    {
                        File.Delete(savePath);
                    }
                }

                ui.Post(_ =>
                {
                    if (e.Error == null)
                    {
                        progressBar.Value = progressBar.Maximum;
                        label.Text = "下载更新进度：100%";
                    }

                    if (AutoUpdateFinish != null)
                    {
                        AutoUpdateFinish();
                    }
                }, null);
            };

            client.DownloadFileAsync(new Uri(url), savePath);
        }
    }
}
