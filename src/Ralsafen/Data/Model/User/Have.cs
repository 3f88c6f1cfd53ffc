using System;

namespace Ralsafen.Data.Model.User
{
	/// <summary>
	/// How many of the item with this id the player holds.
	/// </summary>
	[Serializable]
	public class Have
	{
		public int Id;
		public int Qty;
	}
}
