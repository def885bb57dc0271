/// <summary>
/// An event message: a type string plus an optional payload, null by default.
/// </summary>
public class AppEvent
{
	public string Type;

	public object Data;

	public AppEvent(string type, object data = null)
	{
		Type = type;
		Data = data;
	}
}
