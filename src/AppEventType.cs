public static class AppEventType
{
	/// <summary>
	/// The power switch's state; the data is true when the power is on.
	/// </summary>
	public const string SET_ISON = "SET_ISON";

	public const string WAKE_UP_GAME = "WAKE_UP_GAME";
}
