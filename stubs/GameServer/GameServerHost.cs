// Stands in for the game's server: a plain HTTP/1.1 listener on loopback, reached as an HTTP proxy, one request per connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public static class GameServerHost {
	/// <summary>Listens on 127.0.0.1:port until the result is disposed.</summary>
	public static IDisposable Start ( int port ) {
		return new Listener ( port );
	}

	private class Listener : IDisposable {
		private readonly TcpListener listener;
		private readonly CancellationTokenSource stop = new CancellationTokenSource ();
		private readonly Api api = new Api ();
		private readonly Task loop;

		public Listener ( int port ) {
			listener = new TcpListener ( IPAddress.Loopback, port );
			listener.Server.SetSocketOption ( SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true );
			listener.Start ();
			loop = Task.Run ( Loop );
		}

		public void Dispose () {
			stop.Cancel ();
			listener.Stop ();
			loop.Wait ();
		}

		private async Task Loop () {
			while ( !stop.IsCancellationRequested ) {
				TcpClient client;
				try {
					client = await listener.AcceptTcpClientAsync ( stop.Token );
				} catch ( Exception ) {
					return;
				}
				using ( client ) {
					try {
						await Serve ( client.GetStream () );
					} catch ( Exception e ) {
						Console.WriteLine ( "request failed: " + e.Message );
					}
				}
			}
		}

		private async Task Serve ( NetworkStream stream ) {
			var received = new MemoryStream ();
			var chunk = new byte [ 8192 ];
			int end;
			while ( ( end = HeaderEnd ( received ) ) < 0 ) {
				if ( !await ReadMore ( stream, received, chunk ) ) return;
			}
			string [] lines = Encoding.UTF8.GetString ( received.GetBuffer (), 0, end ).Split ( "\r\n" );
			string [] requestLine = lines [ 0 ].Split ( ' ' );
			var headers = new Dictionary<string, string> ( StringComparer.OrdinalIgnoreCase );
			for ( int i = 1; i < lines.Length; i++ ) {
				int colon = lines [ i ].IndexOf ( ':' );
				if ( colon > 0 ) {
					headers [ lines [ i ].Substring ( 0, colon ).Trim () ] = lines [ i ].Substring ( colon + 1 ).Trim ();
				}
			}
			int length = headers.TryGetValue ( "Content-Length", out string value ) ? int.Parse ( value ) : 0;
			while ( received.Length < end + 4 + length ) {
				if ( !await ReadMore ( stream, received, chunk ) ) return;
			}
			string body = Encoding.UTF8.GetString ( received.GetBuffer (), end + 4, length );

			// A proxy request names the whole address ("http://host/path?query"); a direct one only the path.
			string target = requestLine [ 1 ];
			if ( !target.StartsWith ( "/" ) ) {
				target = new Uri ( target ).PathAndQuery;
			}
			string path = target.Split ( '?' ) [ 0 ];

			int status;
			string text = api.Handle ( requestLine [ 0 ], path, headers, body, out status );
			Console.WriteLine ( requestLine [ 0 ] + " " + target + " -> " + status );

			byte [] content = Encoding.UTF8.GetBytes ( text );
			string head = "HTTP/1.1 " + status + ( status == 200 ? " OK" : " Not Found" ) + "\r\n"
				+ "Content-Type: text/plain; charset=utf-8\r\n"
				+ "Content-Length: " + content.Length + "\r\n"
				+ "Connection: close\r\n\r\n";
			await stream.WriteAsync ( Encoding.ASCII.GetBytes ( head ), stop.Token );
			await stream.WriteAsync ( content, stop.Token );
		}

		private async Task<bool> ReadMore ( NetworkStream stream, MemoryStream received, byte [] chunk ) {
			int n = await stream.ReadAsync ( chunk, stop.Token );
			received.Write ( chunk, 0, n );
			return n > 0;
		}

		private static int HeaderEnd ( MemoryStream received ) {
			byte [] data = received.GetBuffer ();
			for ( int i = 0; i + 3 < received.Length; i++ ) {
				if ( data [ i ] == '\r' && data [ i + 1 ] == '\n' && data [ i + 2 ] == '\r' && data [ i + 3 ] == '\n' ) {
					return i;
				}
			}
			return -1;
		}
	}
}
