/// <summary>
/// Hat preset with the Hat_Cook hat sprite; the glasses and nose slots are empty.
/// </summary>
public class Hat_Cook : Hat
{
	public Hat_Cook()
	{
		HatDressUp = "Hat_Cook";
		GalssesDressUp = string.Empty;
		NoseDressUp = string.Empty;
	}
}
