// Stands in for the game's server: runs the plain stand-in on 127.0.0.1 until it is killed.
using System;
using System.Threading;

class Program {
	static void Main ( string [] args ) {
		int port = 8080;
		int i = Array.IndexOf ( args, "--port" );
		if ( i >= 0 && i + 1 < args.Length ) {
			port = int.Parse ( args [ i + 1 ] );
		}
		using ( GameServerHost.Start ( port ) ) {
			Console.WriteLine ( "Game server stand-in on http://127.0.0.1:" + port + " (use it as http_proxy)" );
			Thread.Sleep ( Timeout.Infinite );
		}
	}
}
