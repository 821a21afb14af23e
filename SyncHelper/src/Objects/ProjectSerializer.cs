/*
 * Saves a SyncProject to a file path and loads it back, then refreshes each plan from its newest
 * snapshot file. Serialize deletes any existing file before writing the project through
 * Serializer. Deserialize starts from an empty project and tries the main file, then the file at
 * Globals.ProjectBackupLocation. If both fail, it keeps an empty project and logs the error. When
 * the main file exists, each plan that has a folder named by its ID under Globals.ProjectDirectory
 * is replaced in place by the plan read from its last snapshot file, and then analysed again.
 */
using System;
using System.IO;
using SyncHelper.Utilities;

namespace SyncHelper.Objects
{
    public class ProjectSerializer
    {
        public delegate void SerializerDelegate();
        /// <summary>
        /// Raised at the end of Deserialize when it has subscribers; Serialize never raises it.
        /// </summary>
        public event SerializerDelegate SerializationComplete;
        private string str_File;
        private SyncProject obj_Project;

        public SyncProject Project
        {
            get { return obj_Project; }
            set { obj_Project = value; }
        }
        public string FileName
        {
            get { return str_File; }
            set { str_File = value; }
        }

        public ProjectSerializer(string FilePath, SyncProject Project)
        {
            str_File = FilePath;
            obj_Project = Project;
        }
        public void Serialize()
        {
            if (File.Exists(str_File))
            {
                File.Delete(str_File);
            }
            Serializer.SerializeObjectToFile(str_File, obj_Project);
        }
        public void Deserialize()
        {

            // Reset first, so a missing file gives an empty project rather than the one loaded
            // before.
            obj_Project = new SyncProject();
            if (File.Exists(str_File))
            {
                try
                {

                    obj_Project = Serializer.DeSerializeProjectFromFile(str_File);
                    
                }
                catch
                {

                    try
                    {
                        // The backup is tried only when the main file exists but fails to load.
                        obj_Project = Serializer.DeSerializeProjectFromFile(Globals.ProjectBackupLocation);
                        

                    }
                    catch (Exception ex)
                    {
                        
                        obj_Project = new SyncProject();
                        SyncLogging.Log("Error loading sync project: " + ex.Message, "ERROR");
                    }
                    
                }
                // For each plan with snapshots in ProjectDirectory\ID, the newest (last by name) is
                // loaded, and the plan is analysed again.
                for (int i = 0; i < obj_Project.Plans.Count; i++)
                {
                    try
                    {   
                        SyncPlan obj_plan = obj_Project.Plans[i];
                        if (Directory.Exists(Globals.ProjectDirectory + @"\" + obj_plan.ID))
                        {
                            DirectoryInfo dirInfo = new DirectoryInfo(Globals.ProjectDirectory + @"\" + obj_plan.ID);
                            FileInfo[] arr_Snapshots = dirInfo.GetFiles("*.sync_snapshot");
                            // Ordinal comparison keeps the order independent of culture; the last
                            // element is the one loaded below.
                            Array.Sort(arr_Snapshots, (a, b) => string.CompareOrdinal(a.Name, b.Name));
                            if (arr_Snapshots.Length > 0)
                            {
                                SnapshotSerializer serializer = new SnapshotSerializer(arr_Snapshots[arr_Snapshots.Length - 1].FullName, obj_plan);
                                serializer.Deserialize();
                                obj_plan = serializer.Plan;
                                obj_plan.Analyze();
                                // Removing and inserting at the same index keeps the list's order
                                // and count, so the loop index stays valid.
                                obj_Project.Plans.RemoveAt(i);
                                obj_Project.Plans.Insert(i, obj_plan);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A plan whose snapshot fails keeps its earlier entry, and loading moves
                        // on to the next plan.
                        SyncLogging.Log("Error loading snapshot of plan '" + obj_Project.Plans[i].Name + "': " + ex.Message, "ERROR");
                    }
                }
            }
            if (SerializationComplete != null)
            {
                SerializationComplete();
            }
        }
    }
}
