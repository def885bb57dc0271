/// <summary>
/// Hat preset with the Hat_Hat1 hat sprite; the glasses and nose slots are empty.
/// </summary>
public class Hat_Hat1 : Hat
{
	public Hat_Hat1()
	{
		HatDressUp = "Hat_Hat1";
		GalssesDressUp = string.Empty;
		NoseDressUp = string.Empty;
	}
}
