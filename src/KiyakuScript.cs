/// <summary>
/// Base address of the web pages, set from the server's answer.
/// </summary>
public static class KiyakuScript {
	public static string BASE_URL;
}
