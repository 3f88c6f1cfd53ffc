using System;
using System.Collections.Generic;

namespace Ralsafen.Data.Model.User
{
	/// <summary>
	/// A plot with a bed placed on it: when it started, and what it will grow.
	/// </summary>
	[Serializable]
	public class Area
	{
		public int Id;
		public int KinshoId;
		public DateTime StartTime;
		public int OccurrenceQty;
		public int CompletionSeconds;
		public int ChangeRate3;
		public List<Have> UsedEiyo = new List<Have>();
	}
}
