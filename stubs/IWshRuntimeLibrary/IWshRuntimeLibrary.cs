/*
 * Stand-in for the Windows Script Host COM interop (IWshRuntimeLibrary, wshom.ocx) that writes
 * shortcuts. CreateShortcut returns a shortcut for the given .lnk path; Save writes it as a small
 * text file (not a real Windows shell link) with one "Name=value" line per property, so the
 * target path and the other settings can be read back.
 */
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface WshShell
    {
        object CreateShortcut(string PathLink);
    }

    public class WshShellClass : WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    public interface IWshShortcut
    {
        string FullName { get; }
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        int WindowStyle { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    internal class WshShortcut : IWshShortcut
    {
        public WshShortcut(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; private set; }
        public string TargetPath { get; set; }
        public string WorkingDirectory { get; set; }
        public int WindowStyle { get; set; }
        public string Description { get; set; }
        public string IconLocation { get; set; }

        public void Save()
        {
            File.WriteAllText(FullName,
                "[Shortcut]\r\n" +
                "TargetPath=" + TargetPath + "\r\n" +
                "WorkingDirectory=" + WorkingDirectory + "\r\n" +
                "WindowStyle=" + WindowStyle + "\r\n" +
                "Description=" + Description + "\r\n" +
                "IconLocation=" + IconLocation + "\r\n");
        }
    }
}
