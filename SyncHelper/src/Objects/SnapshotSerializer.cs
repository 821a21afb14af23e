using System;
using SyncHelper.Utilities;

namespace SyncHelper.Objects
{
    /// <summary>
    /// Writes a plan with its location snapshots to a file, and reads one back as Plan.
    /// </summary>
    public class SnapshotSerializer
    {
        private string str_File;
        private SyncPlan obj_Plan;

        public SyncPlan Plan
        {
            get { return obj_Plan; }
            set { obj_Plan = value; }
        }

        public SnapshotSerializer(string FilePath, SyncPlan Plan)
        {
            str_File = FilePath;
            obj_Plan = Plan;
        }

        public void Serialize()
        {
            // FileSystem.SaveSnapshot runs this on a thread of its own, so a failure is logged here.
            try
            {
                Serializer.SerializeObjectToFile(str_File, obj_Plan);
            }
            catch (Exception ex)
            {
                SyncLogging.Log("Error saving snapshot of plan '" + obj_Plan.Name + "': " + ex.Message, "ERROR");
            }
        }

        public void Deserialize()
        {
            obj_Plan = Serializer.DeSerializeSnapShotFromFile(str_File);
        }
    }
}
