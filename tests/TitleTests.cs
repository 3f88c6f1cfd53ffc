using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

/// <summary>The start-up from the title scene, against the server stand-in reached as the proxy.</summary>
public class TitleTests {
	const string Greeting = "\"お誕生日おめでとうございます！\"";
	const string ErrorOK = "click ConnectionWindow/ErrorWindow/Buttons/OK\n";

	static int FreePort() {
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	// Plays with http_proxy pointing at the port, as the player's network would.
	static string Play(GameRun run, int port, string commands) { return Play(run, port, new StringReader(commands)); }
	static string Play(GameRun run, int port, TextReader commands) {
		var proxy = Environment.GetEnvironmentVariable("http_proxy");
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
		try { return run.Play("title", commands); }
		finally { Environment.SetEnvironmentVariable("http_proxy", proxy); }
	}

	// Fills in the registration dialog with a birthday today and sends it.
	static string Register(GameRun run, int port) {
		return Play(run, port, "wait 1\nshow\ntype Name Taro\ntype Birthday " + DateTime.Today.ToString("yyyy-MM-dd")
			+ "\ntype Gender 1\nclick RegistDialog(Clone)/OK\nwait 1\nshow DialogControl\nquit\n");
	}

	// The commands, starting the server on the port when they come to the comment line "# server up".
	sealed class Commands : StringReader {
		readonly int port;
		public IDisposable Server;
		public Commands(string text, int port) : base(text) { this.port = port; }
		public override string ReadLine() {
			string line = base.ReadLine();
			if (line == "# server up") Server = GameServerHost.Start(port);
			return line;
		}
	}

	// Plays with the server coming up in the middle of the commands.
	static string PlayThenServe(GameRun run, int port, string commands) {
		var input = new Commands(commands, port);
		try { return Play(run, port, input); }
		finally { input.Server?.Dispose(); }
	}

	[Fact]
	public void FirstRunRegistersSavesTheUserAndGreetsOnTheBirthday() {
		int port = FreePort();
		var run = GameRun.New();
		using (GameServerHost.Start(port)) {
			string shown = Register(run, port);
			Assert.Contains("DialogControl/RegistDialog(Clone)/Birthday", shown);
			Assert.Contains(Greeting, shown);
		}
		Assert.Matches("\"PROD_USER_ID\": 1", run.Saved("playerprefs"));
		Assert.Matches("\"PROD_USER_TOKEN\": \"[0-9a-f]{32}\"", run.Saved("playerprefs"));
	}

	[Fact]
	public void SecondRunLogsInWithoutTheDialog() {
		int port = FreePort();
		var run = GameRun.New();
		using (GameServerHost.Start(port)) {
			Register(run, port);
			string prefs = run.Saved("playerprefs");
			string shown = Play(run.Again(), port, "wait 1\nshow\nquit\n");
			Assert.DoesNotContain("RegistDialog(Clone)", shown);
			Assert.Contains(Greeting, shown); // the login's answer: a birthday today
			Assert.Contains("ConnectionWindow/ErrorWindow  alpha 0", shown);
			Assert.Equal(prefs, run.Saved("playerprefs"));
		}
	}

	[Fact]
	public void AnUnknownUserShowsTheErrorWindowAndOKClearsIt() {
		int port = FreePort();
		var run = GameRun.New();
		using (GameServerHost.Start(port)) Register(run, port);
		// A new server has forgotten the user: login answers 101.
		using (GameServerHost.Start(port)) {
			string shown = Play(run.Again(), port, "wait 1\nshow ConnectionWindow\n" + ErrorOK + "wait 0.5\nshow ConnectionWindow\nquit\n");
			var screens = shown.Split("> click");
			Assert.Contains("ConnectionWindow/ErrorWindow/Label  \"ユーザーが見つかりません。\"", screens[0]);
			Assert.DoesNotContain("ErrorWindow  alpha 0", screens[0]);
			Assert.Contains("ConnectionWindow/ErrorWindow  alpha 0", screens[1]);
			Assert.Contains("ConnectionWindow/ErrorWindow/Label  \"\"", screens[1]);
		}
	}

	[Fact]
	public void ARefusedConnectionRetriesOnOK() {
		int port = FreePort();
		var run = GameRun.New();
		// Nothing listens on the port at first; the server comes up before OK is clicked.
		string shown = PlayThenServe(run, port, "wait 1\nshow\n# server up\n" + ErrorOK + "wait 1\nshow\nquit\n");
		var screens = shown.Split("> click");
		Assert.Contains("ConnectionWindow/ErrorWindow/Label  \"\\n通信エラー。リトライします。\\n\"", screens[0]);
		Assert.DoesNotContain("ErrorWindow  alpha 0", screens[0]);
		Assert.DoesNotContain("RegistDialog(Clone)", screens[0]);
		// Sent again: the server chosen, the first run's registration dialog opens.
		Assert.Contains("ConnectionWindow/ErrorWindow  alpha 0", screens[1]);
		Assert.Contains("DialogControl/RegistDialog(Clone)/Name", screens[1]);
	}
}
