using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// 解压缩帮助类（更新程序与安装程序共用）
/// </summary>
public class ZipHelper
{
    /// <summary>
    /// 把zip文件解压到目标目录，成功返回true
    /// </summary>
    public bool UnZip(string zipPath, string targetDir)
    {
        try
        {
            new FastZip().ExtractZip(zipPath, targetDir, null);
            return true;
        }
        catch (Exception e)
        {
            Console.WriteLine(e.ToString());
            return false;
        }
    }
}
