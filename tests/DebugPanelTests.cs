/*
 * Plays the debug scene with typed commands, then checks the panel's printed label and the saved
 * header file.
 */
using System.IO;
using Xunit;

/// <summary>The debug panel.</summary>
public class DebugPanelTests {
	[Fact]
	public void FiguresGoUpAndDownButNeverBelowZeroAndEveryProductCanBeOwned() {
		var run = GameRun.New();
		var output = run.Play("debug", "wait 0.1\nclick OnCoinPlus1\nclick OnHeartPlus1\nclick OnHeartMinus2\nclick OnCoinMinus1\n"
			+ "click OnHiryo\nclick OnShop\nshow Debug/Label\nclick OnStart\nwait 0.1\nquit\n");
		// From a fresh start of 0, plus one then minus two hearts would reach −1, yet the label
		// shows 0.
		Assert.Contains("\"コイン : 0\\nハート : 0\\n肥料と環境効果 10 倍\\n5個購入済み\\nバージョン : 1.2.0\"", output);
		Assert.Contains("\"_coin\": 0", run.Saved("header"));
	}
}
