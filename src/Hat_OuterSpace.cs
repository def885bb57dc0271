/// <summary>
/// Hat preset with the Hat_OuterSpace hat sprite; the glasses and nose slots are empty.
/// </summary>
public class Hat_OuterSpace : Hat
{
	public Hat_OuterSpace()
	{
		HatDressUp = "Hat_OuterSpace";
		GalssesDressUp = string.Empty;
		NoseDressUp = string.Empty;
	}
}
