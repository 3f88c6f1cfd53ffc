namespace Ralsafen.Data.Model.Master
{
	/// <summary>
	/// A bed: price in coins, growing time, mushroom count, chances and kinds, where they sprout.
	/// </summary>
	public class Kinsho : MasterTable<Kinsho>
	{
		public string name;
		public string description;
		public int price;
		public int completion_seconds;
		public int occurrence_total_number;
		public int change_rate_3;
		public int growth_rate_2;
		public int type_1;
		public int type_2;
		public int type_3;
		public int start_point_x;
		public int start_point_y;
		public int end_point_x;
		public int end_point_y;
	}
}
