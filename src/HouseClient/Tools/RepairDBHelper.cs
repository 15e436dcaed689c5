/*
 * Rebuilds a SQLite database that fails with a "malformed" error by dumping it to SQL with the
 * sqlite3 command-line shell and loading that dump into a new file. Init writes a batch file and
 * two shell scripts into a "repairdb" folder under the process's current directory. TryRepair is
 * meant for a caller's catch block: it checks the exception, has the caller close its connection,
 * runs the batch file, swaps the rebuilt file in place of the original, then has the caller
 * reopen. The scripts use paths relative to the current directory, so the batch file first changes
 * into that directory.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using HouseClient;
using System.Collections.Generic;
namespace HouseClient.Tools
{
    public class RepairDBHelper
    {
        /// <summary>
        /// Based on the current directory, not the executable's folder; the batch file and scripts
        /// refer to "repairdb" by relative path, so both must agree.
        /// </summary>
        private static string _RepairFolderRootPath = Path.Combine(Directory.GetCurrentDirectory(), "repairdb");
        /// <summary>
        /// Receives the SQL dump and the rebuilt database; emptied before each repair.
        /// </summary>
        private static string _RepairTempFolderPath = Path.Combine(_RepairFolderRootPath, "temp");
        /// <summary>
        /// Only tested for existence; the batch file calls "sqlite3" by name after changing into
        /// the current directory.
        /// </summary>
        private static string _Sqlite3FilePath = Path.Combine(Directory.GetCurrentDirectory(), "sqlite3.exe");
        private static string _RepairBatFilePath = Path.Combine(_RepairFolderRootPath, "repair.bat");
        private static string _Repair1FilePath = Path.Combine(_RepairFolderRootPath, "repair_1");
        private static string _Repair2FilePath = Path.Combine(_RepairFolderRootPath, "repair_2");
        /// <summary>
        /// Lowercased paths of databases under repair; read and changed only while _lockRepair is
        /// held.
        /// </summary>
        private static List<string> _RepairDBList = new List<string>();
        /// <summary>
        /// Set before any setup work, so if the first Init throws, later calls do nothing.
        /// </summary>
        private static bool _HasInit = false;

        private static object _lockInit = new object();
        private static object _lockRepair = new object();
        /// <summary>
        /// Runs setup once under _lockInit; exceptions are logged, not rethrown.
        /// </summary>
        public static void Init()
        {
            try
            {
                lock (_lockInit)
                {
                    if (!_HasInit)
                    {
                        _HasInit = true;

                        CreateBatFile();
                        DownloadSqliteShell();
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.Error("Init", e);
            }
        }

        /// <summary>
        /// Returns true only when ex is a malformed-image error and this call ran the whole
        /// sequence, even if Repair itself threw. Otherwise it returns false: for other errors, or
        /// when the path is already listed. Because the lock is reentrant, a nested call from a
        /// handler on the same thread can hit that listed case. reoperHandler runs after a failed
        /// repair as well. A failed repair also writes CityManager.UserPath into autodelete.txt
        /// under CityManager.ZalvavanPath.
        /// </summary>
        public static bool TryRepair(Exception ex, string dbPath, MethodInvoker disposeHandler, MethodInvoker reoperHandler)
        {
            bool result = false;
            lock (_lockRepair)
            {
                if (Malformed(ex))
                {
                    // Both checks and registers the path; true means another repair of it is
                    // already under way.
                    bool is_repairing = BeginRepair(dbPath);
                    if (is_repairing)
                    {

                        return false;
                    }

                    // The caller must release the database here, because Replace renames and
                    // overwrites the file.
                    disposeHandler();
                    try
                    {
                        Repair(dbPath);
                    }
                    catch (Exception eRepair)
                    {
                        File.WriteAllText(Path.Combine(HouseCommon.CityManager.ZalvavanPath, "autodelete.txt"), HouseCommon.CityManager.UserPath);

                        LogManager.Error("TryRepair", eRepair);
                    }
                    reoperHandler();
                    // Unlisting the path lets a later error on the same file start a new repair.
                    EndRepair(dbPath);


                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Matches case-insensitively against ex.ToString(), which includes inner exceptions, so a
        /// wrapped SQLite error is found too.
        /// </summary>
        public static bool Malformed(Exception ex)
        {
            string strMaformed = "database disk image is malformed";

            if (ex.ToString().ToLower().Contains(strMaformed))
            {
                // 需要修复
                LogManager.Error("RepairDBHelper.Malformed: " + strMaformed);
            }
            return ex.ToString().ToLower().Contains(strMaformed);
        }

        /// <summary>
        /// Emptying the temp folder first keeps a rebuilt file from an earlier run from being taken
        /// by Replace as this run's output.
        /// </summary>
        private static void Repair(string path)
        {
            Init();

            LogManager.Error("RepairDBHelper.Repair:" + path);

            FileInfo fileInfo = new FileInfo(path);
            if (Directory.Exists(_RepairTempFolderPath))
            {
                ClearFolder(_RepairTempFolderPath);
            }
            ExecBat(fileInfo);

            Replace(fileInfo);
        }

        private static void DownloadSqliteShell()
        {
            if (!File.Exists(_Sqlite3FilePath))
            {

            }
        }

        /// <summary>
        /// Called by each first Init, it rebuilds the repair folder from scratch. The batch file
        /// takes four arguments: %1 switches to the drive, %2 is the directory to cd into, %3 is
        /// the database path relative to it, and %4 is the bare file name. The first sqlite3 call
        /// dumps the database as SQL into repairdb/temp/db.tmp. The second opens a new
        /// repairdb/temp/%4 and reads that dump into it.
        /// </summary>
        private static void CreateBatFile()
        {
            if (Directory.Exists(_RepairFolderRootPath))
            {
                ClearFolder(_RepairFolderRootPath);
            }
            else
            {
                Directory.CreateDirectory(_RepairFolderRootPath);
            }

            Directory.CreateDirectory(_RepairTempFolderPath);

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Rem");
            sb.AppendLine("%1");
            sb.AppendLine("cd %2");
            sb.AppendLine("sqlite3 %3 <repairdb/repair_1");
            sb.AppendLine("sqlite3 repairdb/temp/%4 <repairdb/repair_2");
            // With the debug marker present, the console waits for a key so sqlite3 output can be
            // read.
            if (IsDebug)
            {
                sb.AppendLine("pause");
            }
            using (StreamWriter writer = File.CreateText(_RepairBatFilePath))
            {
                writer.WriteLine(sb.ToString());
            }

            sb = new StringBuilder();
            sb.AppendLine(".output \"repairdb/temp/db.tmp\"");
            sb.AppendLine(".dump");
            sb.AppendLine(".quit");

            using (StreamWriter writer = File.CreateText(_Repair1FilePath))
            {
                writer.WriteLine(sb.ToString());
            }

            sb = new StringBuilder();
            sb.AppendLine(".read \"repairdb/temp/db.tmp\"");
            sb.AppendLine(".quit");
            using (StreamWriter writer = File.CreateText(_Repair2FilePath))
            {
                writer.WriteLine(sb.ToString());
            }
        }
        /// <summary>
        /// The relative path comes from removing the lowercased current directory from the
        /// lowercased full path, then dropping the leading separator. For example,
        /// C:\App\Data\House.db with current directory C:\App becomes "\data\house.db" and then
        /// "data\house.db". The arguments become: C: "C:\App" data\house.db House.db.
        /// </summary>
        private static void ExecBat(FileInfo fileInfo)
        {
            string curDir = Directory.GetCurrentDirectory();
            string fileFullName = fileInfo.FullName;
            string dbFileSubPath = fileFullName.ToLower().Replace(curDir.ToLower(), "");
            dbFileSubPath = dbFileSubPath.Substring(1, dbFileSubPath.Length - 1);


            LogManager.Error("RepairDBHelper.ExecBat:" + fileInfo.FullName);
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            // The window stays visible only when the debug marker file exists.
            if (!IsDebug)
            {
                p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            }
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.FileName = _RepairBatFilePath;
            p.StartInfo.Arguments = string.Format("{0} \"{1}\" {2} {3}", (fileInfo.Directory.Root.Name[0] + ":"), Directory.GetCurrentDirectory(), dbFileSubPath, fileInfo.Name);
            p.Start();
            // Blocks until both sqlite3 steps finish, so Replace sees complete output.
            p.WaitForExit();
        }

        /// <summary>
        /// Works only when the rebuilt file exists in the temp folder. It renames the original to
        /// its full name plus "_bakfile_" and a year_month_day stamp, then copies the rebuilt file
        /// in. With no output, the original stays as it is and only a log line is written.
        /// </summary>
        private static void Replace(FileInfo fileInfo)
        {
            LogManager.Error("RepairDBHelper.Replace:" + fileInfo.FullName);
            string tempFilePath = System.IO.Path.Combine(_RepairTempFolderPath, fileInfo.Name);
            if (File.Exists(tempFilePath))
            {
                FileInfo newTempFileInfo = new FileInfo(tempFilePath);
                LogManager.Error("RepairDBHelper.Replace.Exists NewFilePah:" + tempFilePath + " NewFileSize:" + newTempFileInfo.Length);
                if (File.Exists(fileInfo.FullName))
                {
                    string bakFile = string.Format("{0}_bakfile_{1}", fileInfo.FullName, DateTime.Now.ToString("yyyy_MM_dd"));
                    File.Move(fileInfo.FullName, bakFile);
                }
                File.Copy(tempFilePath, fileInfo.FullName);
            }
            else
            {
                LogManager.Error("RepairDBHelper.Replace.Not Exists NewFilePah:" + tempFilePath);
            }

        }

        /// <summary> 
        /// 清空文件夹，不删除此目录本身
        /// </summary>
        private static void ClearFolder(string dir)
        {
            // Read-only files get Normal attributes before deletion. A subfolder is emptied
            // recursively only when it directly holds files, and is then deleted itself.
            foreach (string d in Directory.GetFileSystemEntries(dir))
            {
                if (File.Exists(d))
                {
                    FileInfo fileInfo = new FileInfo(d);
                    // Tests the read-only flag by searching the attributes' string form.
                    if (fileInfo.Attributes.ToString().IndexOf("ReadOnly") != -1)
                        fileInfo.Attributes = FileAttributes.Normal;
                    File.Delete(d);
                }
                else
                {
                    DirectoryInfo subDirectori = new DirectoryInfo(d);
                    if (subDirectori.GetFiles().Length != 0)
                    {
                        ClearFolder(subDirectori.FullName);
                    }
                    Directory.Delete(d);
                }
            }
        }


        private static void DeleteFolder1(string dir)
        {
            foreach (string d in Directory.GetFileSystemEntries(dir))
            {
                if (File.Exists(d))
                {
                    FileInfo fileInfo = new FileInfo(d);
                    if (fileInfo.Attributes.ToString().IndexOf("ReadOnly") != -1)
                        fileInfo.Attributes = FileAttributes.Normal;
                    File.Delete(d);
                }
                else
                    ClearFolder(d);
                Directory.Delete(d);
            }
        }

        /// <summary>
        /// Returns false and registers the lowercased path when it is absent; returns true if it
        /// was already present.
        /// </summary>
        private static bool BeginRepair(string dbPath)
        {
            bool result = true;

            string lowerDbPath = dbPath.ToLower();
            if (!_RepairDBList.Contains(lowerDbPath))
            {
                result = false;
                _RepairDBList.Add(lowerDbPath);
            }

            return result;
        }

        private static void EndRepair(string dbPath)
        {
            string lowerDbPath = dbPath.ToLower();
            _RepairDBList.Remove(lowerDbPath);
        }

        /// <summary>
        /// True when a file named "debug" sits beside the executing assembly; checked on disk at
        /// each read.
        /// </summary>
        private static bool IsDebug
        {
            get
            {
                return File.Exists(System.IO.Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location).ToString() + Path.DirectorySeparatorChar, "debug"));
            }
        }
    }
}
