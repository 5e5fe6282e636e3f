/*
 * Removes data left beside the installed assembly when the product is uninstalled. The installer
 * finds the directory holding the executing assembly, deletes its Data folder with all its
 * contents and its config.ini file, and only then hands control to the base uninstall.
 */
namespace CustomInstall
{
    using System;
    using System.Collections.Generic;
    using System.Configuration.Install;
    using System.Reflection;
    using System.IO;
    using System.ComponentModel;

    /// <summary>
    /// RunInstaller(true) lets installation tools such as InstallUtil find and run this class.
    /// </summary>
    [RunInstaller(true)]
    public class CustomInstall : Installer
    {
        private string exeName = "BuildLandOffer";

        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            // Files are deleted first, so if a delete throws, for example on a locked file,
            // base.Uninstall is not reached.
            DelSysFiles();
            base.Uninstall(savedState);
        }

        /// <summary>
        /// 删除文件如果版本是服务器版
        /// </summary>
        private void DelFilesWhereVersionIsServer()
        {
            DelSysDir(GetSysPath + "\\DataBase\\");
            DelSysDir(GetSysPath + "\\DataStruct\\");
            DelSysDir(GetSysPath + "\\program\\");
        }

        /// <summary>
        /// 删除系统目录
        /// </summary>
        /// <param name="dirPath">系统路径</param>
        private void DelSysDir(string dirPath)
        {
            //判断是否存在，如存在删除
            if (Directory.Exists(dirPath))
                Directory.Delete(dirPath, true);
        }
        
        /// <summary>
        /// 删除系统上的之前的文件
        /// </summary>
        private void DelSysFiles()
        {

            // The existence checks skip a missing folder or file without error.
            DelSysDir(GetDataPath);
            DelFile(GetConfigPath);
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="filePath">文件全路径</param>
        private void DelFile(string filePath)
        {
            //判断是否存在，如存在删除
            if (File.Exists(filePath))
                File.Delete(filePath);
        }

        /// <summary>
        /// 获得系统当前路径
        /// </summary>
        private string GetSysPath
        {
            get
            {
                Assembly thisExe;
                thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                // Keeps everything before the last backslash, so C:\App\Setup.dll gives C:\App;
                // the result has no trailing separator, which is why callers start their parts
                // with one.
                return thisExe.Location.Substring(0, thisExe.Location.LastIndexOf("\\"));
            }
        }
        /// <summary>
        /// 获得Date路径
        /// </summary>
        private string GetDataPath
        {
            get
            {
                return GetSysPath + "\\Data\\";
            }
        }

        /// <summary>
        /// 获得config路径
        /// </summary>
        private string GetConfigPath
        {
            get
            {
                return GetSysPath + "\\config.ini";
            }
        }
    }
}
