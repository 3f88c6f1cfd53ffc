/*
 * Serializable Slugs record: an id, held Shimeji counts and the next eat time.
 */
using System;
using System.Collections.Generic;

namespace Ralsafen.Data.Model.User
{

	[Serializable]
	public class Slugs
	{
		public int id;
		public List<Have> Shimeji = new List<Have>();

		public DateTime Next_Eat_date{ get; set;}

	}
}
