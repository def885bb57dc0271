/// <summary>
/// Hat preset with the Hat_Hat2 hat sprite; the glasses and nose slots are empty.
/// </summary>
public class Hat_Hat2 : Hat
{
	public Hat_Hat2()
	{
		HatDressUp = "Hat_Hat2";
		GalssesDressUp = string.Empty;
		NoseDressUp = string.Empty;
	}
}
