namespace Ralsafen.Ikusei
{
	/// <summary>
	/// Dialog buttons; flags, so one window can ask for several.
	/// </summary>
	[System.Flags]
	public enum ButtonType {
		OK = 1,
		はい = 2,
		いいえ = 4,
		閉じる = 8,
	}
}
