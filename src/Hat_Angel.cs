/// <summary>
/// Hat preset with the Hat_Angel hat sprite; the glasses and nose slots are empty.
/// </summary>
public class Hat_Angel : Hat
{
	public Hat_Angel()
	{
		HatDressUp = "Hat_Angel";
		GalssesDressUp = string.Empty;
		NoseDressUp = string.Empty;
	}
}
