/// <summary>
/// Contract for objects notified with an AppEvent through OnWakeUp.
/// </summary>
public interface IWakeUpHandler
{
	void OnWakeUp(AppEvent eventData);
}
