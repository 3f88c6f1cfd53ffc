namespace Ralsafen.Data.Model.Master
{
	/// <summary>
	/// A fertiliser; id is its row index.
	/// </summary>
	public class Eiyo : MasterTable<Eiyo>
	{
		public int id;
		public string name;
		public string description;
		public int price;
		public int change_increase_rate;
		public int shortening_growth_seconds;
		public int occurrence_increase_number;
	}
}
