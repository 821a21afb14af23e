using System;

namespace SyncHelper
{
	[Serializable()]
	public class SyncSchedule
	{
		/// <summary>
		/// Defaults for a new schedule are type 2, interval 30 and a start of now. What these
		/// numbers mean is decided by the code that reads the schedule.
		/// </summary>
		private int int_Type = 2;
		private DateTime dt_Start = DateTime.Now;
		private int int_Interval = 30;
		private int int_IntervalSpan;
		
		/// <summary>
		/// Get/Set the type
		/// </summary>
		public int Type
		{
			get{ return int_Type;}
			set{ int_Type = value;}
		}
		/// <summary>
		/// Get/Set the start time
		/// </summary>
		public DateTime StartTime
		{
			get{ return dt_Start;}
			set{ dt_Start = value;}
		}
		/// <summary>
		/// Get/Set the interval
		/// </summary>
		public int Interval
		{
			get{ return int_Interval;}
			set{ int_Interval = value;}
		}
		/// <summary>
		/// Get/Set the interval span
		/// </summary>
		public int IntervalSpan
		{
			get{ return int_IntervalSpan;}
			set{ int_IntervalSpan = value;}
		}
	}
}
