/// <summary>
/// Hat preset with the Hat_Hat3 hat sprite; the glasses and nose slots are empty.
/// </summary>
public class Hat_Hat3 : Hat
{
	public Hat_Hat3()
	{
		HatDressUp = "Hat_Hat3";
		GalssesDressUp = string.Empty;
		NoseDressUp = string.Empty;
	}
}
