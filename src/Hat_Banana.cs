/// <summary>
/// Hat preset with the Hat_Banana_Hat hat sprite; the glasses and nose slots are empty.
/// </summary>
public class Hat_Banana : Hat
{
	public Hat_Banana()
	{
		HatDressUp = "Hat_Banana_Hat";
		GalssesDressUp = string.Empty;
		NoseDressUp = string.Empty;
	}
}
