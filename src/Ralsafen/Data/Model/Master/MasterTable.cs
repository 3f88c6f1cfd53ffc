using System.Collections.Generic;

namespace Ralsafen.Data.Model.Master
{
	/// <summary>
	/// The rows of one master table; reading Data loads the CSV files first when they are not
	/// loaded.
	/// </summary>
	public class MasterTable<T>
	{
		internal static List<T> rows = new List<T>();

		public static List<T> Data {
			get {
				if (!MasterDataScript.isLoaded) MasterDataScript.LoadCSV();
				return rows;
			}
		}
	}
}
