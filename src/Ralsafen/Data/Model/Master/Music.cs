namespace Ralsafen.Data.Model.Master
{
	/// <summary>
	/// A song.
	/// </summary>
	public class Music : MasterTable<Music>
	{
		public int id;
		public string name;
		public bool is_free;
		public int heart;
	}
}
