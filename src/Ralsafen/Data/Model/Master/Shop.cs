namespace Ralsafen.Data.Model.Master
{
	/// <summary>
	/// A store product: category 4 a song (subid its id), 5 a growing plot.
	/// </summary>
	public class Shop : MasterTable<Shop>
	{
		public string product_id;
		public int category;
		public int subid;
		public string name;
		public string description;
	}
}
