/*
 * Opens a URL in a browser by trying, in order, the registry's http open command, the shell's
 * default handler, and then desktop or Quick Launch shortcuts whose targets match fixed browser
 * executable names. Whenever the chosen browser path contains either of two fixed substrings and
 * Internet Explorer is allowed, iexplore.exe is started instead. Shortcuts are read through the
 * Windows Script Host COM shell.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO;
using System.Collections.Generic;

using IWshRuntimeLibrary;

namespace HouseCommon
{
    public class IEHelper
    {
        [DllImport("shell32.dll")]
        public static extern int ShellExecute(IntPtr hwnd,
              string lpszOp,
              string lpszFile,
              string lpszParams,
              string lpszDir,
              int FsShowCmd
        );

        public static void OpenUrl(string url)
        {
            OpenUrl(url, false);
        }

        /// <summary>
        /// Searches only the folder's top-level .lnk files. It compares the lowercased file name of
        /// each target with the list, so list entries must be lowercase. It returns the first
        /// match's target in its original case, or an empty string.
        /// </summary>
        public static string GetLink(string deskTop, List<string> explorers, WshShell shell)
        {
            string targetPath = string.Empty;
            foreach (string file in Directory.GetFiles(deskTop, "*.lnk"))
            {
                IWshShortcut link = (IWshShortcut)shell.CreateShortcut(file);
                string fileName = Path.GetFileName(link.TargetPath.ToLower());
                if (explorers.Contains(fileName))
                {
                    targetPath = link.TargetPath;
                    break;
                }
            }
            return targetPath;
        }

        /// <summary>
        /// Makes two passes: first desktop and then Quick Launch with five names, then the same two
        /// folders with two other names. If nothing matches, nothing is started.
        /// </summary>
        private static void OpenWithDesktop(string url, bool isOpenByIe = true)
        {
            string targetPath = string.Empty;
            string deskTop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            IWshRuntimeLibrary.WshShellClass shell = new IWshRuntimeLibrary.WshShellClass();

            List<string> explorers = new List<string>() { "sogouexplorer.exe", "chrome.exe", "2345explorer.exe", "maxthon.exe", "theworld.exe" };
            targetPath = GetLink(deskTop, explorers, shell);
            string quickDesktop = string.Empty;
            if (string.IsNullOrEmpty(targetPath))
            {
                string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                quickDesktop = Path.Combine(desktopPath, "Microsoft\\Internet Explorer\\Quick Launch"); ;
                if (Directory.Exists(quickDesktop))
                {
                    targetPath = GetLink(quickDesktop, explorers, shell);
                }
            }

            if (string.IsNullOrEmpty(targetPath))
            {
                explorers.Clear();
                explorers.Add("360se.exe");
                explorers.Add("qqbrowser.exe");

                targetPath = GetLink(deskTop, explorers, shell);
                if (string.IsNullOrEmpty(targetPath))
                {
                    if (Directory.Exists(quickDesktop))
                    {
                        targetPath = GetLink(quickDesktop, explorers, shell);
                    }
                }
            }
            if (!string.IsNullOrEmpty(targetPath))
            {
                // isOpenByIe is false only on OpenUrl's last fallback, so there the shortcut's own
                // target is launched.
                if ((targetPath.Contains("360") || targetPath.Contains("theworld")) && isOpenByIe)
                {
                    Process.Start("iexplore.exe", url);
                }
                else
                {
                    Process.Start(targetPath, url);
                }
            }
        }

        /// <summary>
        /// openInNewWindow is not read.
        /// </summary>
        public static bool OpenUrl(string url, bool openInNewWindow)
        {
            try
            {
                RegistryKey httpCommand = Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command", false);
                if (httpCommand != null)
                {
                    // Takes the text between the first two quotes of the key's default value. A
                    // value without quotes throws, and the catch below moves on to the shell
                    // fallback.
                    string filePath = ((string)httpCommand.GetValue(null, null)).Split('"')[1];
                    if (filePath.Contains("360") || filePath.Contains("theworld"))
                    {
                        Process.Start("iexplore.exe", url);
                    }
                    else
                    {
                        Process.Start(filePath, url);
                    }
                }
                else
                {
                    // Returns true on this path even if no shortcut was found.
                    OpenWithDesktop(url,true);
                }
            }
            catch (Exception)
            {
                try
                {
                    // Lets the shell pick the handler registered for the URL.
                    Process.Start(url);
                    return true;
                }
                catch (Exception)
                {
                    try
                    {
                        OpenWithDesktop(url,false);
                    }
                    catch (Exception)
                    {

                    }
                    // Returns false whenever the shell launch fails, whether or not the shortcut
                    // fallback then started a browser.
                    return false;
                }

            }
            return true;

        }


    }
}
