/// <summary>
/// Hat preset with the Hat_bird hat sprite; the glasses and nose slots are empty.
/// </summary>
public class Hat_bird : Hat
{
	public Hat_bird()
	{
		HatDressUp = "Hat_bird";
		GalssesDressUp = string.Empty;
		NoseDressUp = string.Empty;
	}
}
