namespace Ralsafen.Data.Model.Master
{
	/// <summary>
	/// A mushroom; ids count from 1 in row order.
	/// </summary>
	public class Shimeji : MasterTable<Shimeji>
	{
		public int id;
		public int rare;
		public string name;
		public int heart;
		public string description;
		public string like;
		public string dislike;
	}
}
