namespace Ralsafen.Data.Model.Master
{
	/// <summary>
	/// An environment; id is one above the player's KankyoId.
	/// </summary>
	public class Kankyo : MasterTable<Kankyo>
	{
		public int id;
		public string name;
		public string description;
		public int price;
		public int change_increase_rate;
		public int occurrence_increase_number;
		public int shortening_growth_seconds;
	}
}
