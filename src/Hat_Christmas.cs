/// <summary>
/// Hat preset with the Hat_Christmas hat sprite; the glasses and nose slots are empty.
/// </summary>
public class Hat_Christmas : Hat
{
	public Hat_Christmas()
	{
		HatDressUp = "Hat_Christmas";
		GalssesDressUp = string.Empty;
		NoseDressUp = string.Empty;
	}
}
