using Ralsafen.Ikusei;
using Ralsafen.Data.Model.User;

/// <summary>
/// Windows about the player's hearts and coins.
/// </summary>
public static class HeaderScript {

	public static void BirthdayWindow() {
		if (DialogControl.Instance != null)
			DialogControl.CreateWindow("お誕生日おめでとうございます！", ButtonType.OK);
	}

	/// <summary>
	/// Gives num hearts (coins when isCoin) and marks the day's reward as claimed.
	/// </summary>
	public static void RewardWindow(string text, int num, bool isCoin) {
		if (DialogControl.Instance != null)
			DialogControl.CreateWindow(text, ButtonType.OK);
		if (isCoin)
			Header.Instance.Coin += num;
		else
			Header.Instance.Heart += num;
		Reward.Instance.SaveGot(1);
	}
}
