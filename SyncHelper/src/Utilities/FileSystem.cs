/*
 * Reads and writes the sync project, its standard file types and per-plan data under the user's
 * local app data folder, mostly with XmlSerializer over FileStreams. SaveProject first copies the
 * current project file to a backup path, then hands the shared Globals.obj_Project to
 * ProjectSerializer and rebuilds each plan's location list from clones. SaveSnapshot keeps one
 * subfolder per plan ID: it appends a summary line to pdf.dat, trims older snapshot files, then
 * serializes the plan on a new thread. CleanDirectories deletes subfolders that match neither
 * "Logs" nor a current plan ID. Errors in the size, load and cleanup routines go to
 * Globals.ThrowError with the method name, while most save routines let exceptions reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Threading;

using SyncHelper.Objects;
using SyncHelper.Definitions;

namespace SyncHelper.Utilities
{
    public static class FileSystem
    {
        #region Directory Sizes
        /// <summary>
        /// Recursively searches through directories and sums up their file sizes.
        /// </summary>
        /// <param name="info">DirectoryInfo object that provides information about the directory to calculate</param>
        /// <returns>A long integer that holds the number of bytes in the directory</returns>
        public static Int64 GetFolderSize(DirectoryInfo info)
        {
            // Sums the file lengths of this folder, then adds the result of a recursive call for
            // each subfolder; for example, a folder with a 100-byte file and a subfolder holding
            // 50 bytes returns 150.
            Int64 result = 0;

            try
            {
                //add up file sizes
                foreach (FileInfo f in info.GetFiles())
                    result += f.Length;

                //recursively call this method to add the subfolders sizes.
                foreach (DirectoryInfo D in info.GetDirectories())
                {
                    result += GetFolderSize(D);
                }

            }
            catch (Exception ex)
            {
                // A failure at any level is reported here and that call returns what it had summed
                // so far, so a parent still counts the sizes of its other files and subfolders.
                Globals.ThrowError(ex, MethodInfo.GetCurrentMethod().Name, false);
            }

            return result;
        }
        #endregion

        #region Project Actions


        /// <summary>
        /// Serializes the Configuration File
        /// </summary>
        public static void SaveProjectWithDefaults()
        {
            SyncProject p = Globals.obj_Project;
            // FileMode.Create truncates an existing project file, and unlike SaveProject no backup
            // copy is made first.
            FileStream fs = new FileStream(Globals.ProjectLocation, FileMode.Create, FileAccess.Write, FileShare.Write);
            XmlSerializer serializer = new XmlSerializer(p.GetType());

            serializer.Serialize(fs, p);
            fs.Close();
        }

        /// <summary>
        /// Saves a file snapshot of the project state when it was run.
        /// </summary>
        /// <param name="obj_Plan"></param>
        public static void SaveSnapshot(SyncPlan obj_Plan)
        {
            //setting the folder snapshots are saved to
            String sPath = Globals.LocalUserAppDataPath() + "\\" + obj_Plan.ID + "\\";
            // The yyyy-MM-dd_HH-mm-ss stamp makes file names sort by name in time order, which the
            // trimming loop below relies on.
            String sFilename = sPath + System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".sync_snapshot";
            //ensure that the directory that we want to save to exists
            if (!Directory.Exists(Globals.LocalUserAppDataPath() + "\\" + obj_Plan.ID))
            {
                Directory.CreateDirectory(Globals.LocalUserAppDataPath() + "\\" + obj_Plan.ID);
            }

            //save the quick plan data
            SavePlanDataFile(obj_Plan);


            //keep at most 4 files, removing the oldest snapshots first
            DirectoryInfo di = new DirectoryInfo(Globals.LocalUserAppDataPath() + "\\" + obj_Plan.ID);
            // The count includes every file in the folder, pdf.dat too, but only .sync_snapshot
            // files are deleted, oldest name first; for example, pdf.dat plus four snapshots is
            // five files, so one snapshot goes and three remain before the new one is written.
            while (di.GetFiles().Length > 4)
            {
                System.IO.File.Delete(di.GetFiles("*.sync_snapshot").OrderBy(f => f.Name).First().FullName);
                di = new DirectoryInfo(Globals.LocalUserAppDataPath() + "\\" + obj_Plan.ID);
            }

            //serialize the file
            Objects.SnapshotSerializer obj_SnapshotSerializer = new Objects.SnapshotSerializer(sFilename, obj_Plan);
            // Serialization runs on its own thread, so this method returns before the snapshot
            // file exists, and the new file is not counted by this call's trimming.
            Thread t = new Thread(obj_SnapshotSerializer.Serialize);
            t.Start();
            

        }

        /// <summary>
        /// Appends one line of the form time;total bytes;file count to pdf.dat in the plan's
        /// folder, creating the file when it is absent, and returns true whenever it finishes
        /// without throwing.
        /// </summary>
        private static bool SavePlanDataFile(SyncPlan obj_Plan)
        {
            //details about destination folders and the file locations
            String sPath = Globals.LocalUserAppDataPath() + "\\" + obj_Plan.ID + "\\";
            String sFilePath = sPath + "pdf.dat";
            FileStream objWriter;
            //ensure that the directory that we want to save to exists
            if (!Directory.Exists(Globals.LocalUserAppDataPath() + "\\" + obj_Plan.ID))
            {
                Directory.CreateDirectory(Globals.LocalUserAppDataPath() + "\\" + obj_Plan.ID);
            }

            if (System.IO.File.Exists(sFilePath))
            {
                
                try
                {
                    // Append mode opens the existing file and positions the stream at its end, so
                    // earlier lines are kept.
                    objWriter = new System.IO.FileStream(sFilePath, System.IO.FileMode.Append);
                }
                catch (Exception ex)
                {
                    objWriter = null;
                    // Callers receive a plain Exception carrying only the original message, not
                    // the original exception type.
                    throw new Exception(ex.Message);
                }
            }
            else
            {
                try
                {
                    objWriter = new System.IO.FileStream(sFilePath, System.IO.FileMode.Create);
                }
                catch (Exception ex)
                {
                    objWriter = null;
                    throw new Exception(ex.Message);
                }
                
            }


            System.IO.StreamWriter objWriterWrite = new System.IO.StreamWriter(objWriter);
            double dSize = 0; int iCount = 0;
            foreach (SyncLocation l in obj_Plan.Locations)
            {
                
                // Totals cover new and updated files across all locations; for example, locations
                // with 10+5 and 20+0 bytes give dSize 35.
                dSize += l.NewFileSize + l.UpdateFileSize;
                iCount += (l.NewFiles + l.UpdateFiles);
                
            }

            // The date is day/month/year with 24-hour time, and dSize is turned into text with the
            // current culture's number format.
            String Output = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + ";" + dSize + ";" + iCount;

            objWriterWrite.WriteLine(Output);
            // Closing the StreamWriter flushes the buffered line to the file.
            objWriterWrite.Close();
            objWriter.Close();
            
            return true;

        }

        /// <summary>
        /// Serializes the actual XML file that is the representation of the project.
        /// </summary>
        public static void SaveProject()
        {
            SyncProject p = Globals.obj_Project;
            //backup the old copy
            try
            {
                // The backup is overwritten each time; any failure, such as no project file
                // existing yet, is ignored so the save still goes ahead.
                File.Copy(Globals.ProjectLocation, Globals.ProjectBackupLocation, true);
            }
            catch
            {

            }

            List<SyncLocation> lList;

            Objects.ProjectSerializer obj_ProjectSerializer = new Objects.ProjectSerializer(Globals.ProjectLocation, p);
            obj_ProjectSerializer.Serialize();
            // This runs after serialization, so the written file holds the original location
            // objects, while the plans in memory are then given lists of CloneLocationInfo
            // results.
            foreach (SyncPlan plan in p.Plans)
            {
                lList = plan.Locations;
                plan.Locations = new List<SyncLocation>();
                foreach (SyncLocation l in lList)
                {
                    plan.Locations.Add(l.CloneLocationInfo());
                }
            }
        }

        public static List<String> MaintainActivePlans()
        {
            List<String> objReturn = new List<string>();
            foreach(SyncPlan plan in Globals.obj_Project.Plans)
            {
                // Produces text such as Plan 'Main ID:42, with a single quote only before the
                // name.
                objReturn.Add("Plan '" + plan.Name + " ID:" + plan.ID);
            }

            return objReturn;
        }
        /// <summary>
        /// Returns the full paths of the direct subfolders of the app data folder; files at that
        /// level are not included in the result.
        /// </summary>
        public static List<String> ListDirectories()
        {
            String Database = Globals.LocalUserAppDataPath();
            List<String> objReturn = new List<string>();
            String[] sFiles = Directory.GetFiles(Database);
            String[] sDirectories = Directory.GetDirectories(Database);
            
            foreach (String dir in sDirectories)
            {
                objReturn.Add(dir);
            }

            
            return objReturn;

        }

        /// <summary>
        /// Removes the directories from the database that belong neither to the logs nor to a current plan.
        /// </summary>
        public static List<String> CleanDirectories()
        {
            int counter = 0; List<String> result = new List<string>();
            String Database = Globals.LocalUserAppDataPath();
            String[] sDirectories = Directory.GetDirectories(Database);
            bool delete;
            foreach (String dir in sDirectories)
            {
                delete = true;
                //logs are kept
                if (dir.Contains("Logs") == true)
                {
                    delete = false;                    
                }
                //folders of current plans are kept
                foreach (SyncPlan plan in Globals.obj_Project.Plans)
                {
                    // Only the last path segment is compared, exactly and case-sensitively,
                    // against each plan ID.
                    if (System.IO.Path.GetFileName(dir) == plan.ID)
                    {
                        delete = false;
                    }
                }


                if (delete == true)
                {
                    counter++;
                    // The path is added before deletion is tried, so the returned list also names
                    // folders whose deletion failed.
                    result.Add(dir);
                    
                    try
                    {
                        Directory.Delete(dir,true);
                    }
                    catch (Exception ex)
                    {
                        Globals.ThrowError(ex, MethodInfo.GetCurrentMethod().Name, false);
                    }
                    
                }

            }

            return result;
        }

        /// <summary>
        /// Deserializes the XML File into a project object
        /// </summary>
        public static SyncProject LoadProject(String Path)
        {
            // A missing file or a deserialization error returns this empty default project
            // instead.
            SyncProject obj_Project = new SyncProject();
            try
            {

                if (File.Exists(Path))
                {
                    // As a side effect Globals.obj_Project is replaced by an empty project; the
                    // loaded project is only returned, so the caller must store it.
                    Globals.obj_Project = new SyncProject();
                    using (FileStream fs = new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // The serializer type comes from the empty SyncProject just created, so
                        // the file must deserialize as a SyncProject.
                        XmlSerializer ser = new XmlSerializer(Globals.obj_Project.GetType());
                        obj_Project = (SyncProject)ser.Deserialize(fs);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.ThrowError(ex, MethodInfo.GetCurrentMethod().Name, false);
            }
            return obj_Project;
        }


        #endregion

        #region FileTypes
        public static void SaveFileTypes(StandardFileTypes obj_FileTypes, String Path)
        {
            // FileMode.Create replaces any existing file at Path with the newly serialized types.
            FileStream fs = new FileStream(Path, FileMode.Create, FileAccess.Write, FileShare.Write);
            XmlSerializer serializer = new XmlSerializer(obj_FileTypes.GetType());

            serializer.Serialize(fs, obj_FileTypes);
            fs.Close();

        }
        /// <summary>
        /// Follows the same pattern as LoadProject: if the file is missing or cannot be read, a
        /// default StandardFileTypes is returned and the error is passed to Globals.ThrowError.
        /// </summary>
        public static StandardFileTypes LoadFileTypes(String Path)
        {
            SyncHelper.Objects.StandardFileTypes stdTypes = new SyncHelper.Objects.StandardFileTypes();
            try
            {
                if (File.Exists(Path))
                {
                    using (FileStream fs1 = new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        XmlSerializer ser1 = new XmlSerializer(stdTypes.GetType());
                        stdTypes = (SyncHelper.Objects.StandardFileTypes)ser1.Deserialize(fs1);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.ThrowError(ex, MethodInfo.GetCurrentMethod().Name, false);
            }
            return stdTypes;

        }
        #endregion

    }
}
