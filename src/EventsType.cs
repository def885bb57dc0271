/// <summary>
/// Event kinds passed to EventManager.InvokingEvent: game win and game over.
/// </summary>
public enum EventsType
{
	GAME_WIN,
	GAME_OVER
}
