/*
 * Loads one shared Header lazily on first use. Each Coin or Heart set rewrites its whole file,
 * which holds the private fields _coin and _heart because FileManager saves fields only.
 */
using System;

namespace Ralsafen.Data.Model.User
{
	/// <summary>
	/// The player's coins and hearts, persisted under "header"; each change saves.
	/// </summary>
	[Serializable]
	public class Header
	{
		private const string key_header = "header";
		private int _coin;
		private int _heart;

		private static Header _header = null;
		public static Header Instance {
			get {
				if (_header == null) {
					_header = FileManager.Load<Header>(key_header);
					// With no saved file, Load gives null, so a first run starts at zero coins and
					// hearts.
					if (_header == null) {
						_header = new Header ();
					}
				}
				return _header;
			}
		}

		public int Coin {
			get { return _coin; }
			set { _coin = value; FileManager.Save(key_header, this); }
		}
		public int Heart {
			get { return _heart; }
			set { _heart = value; FileManager.Save(key_header, this); }
		}
	}
}
