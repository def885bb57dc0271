/// <summary>
/// Hat preset with the Hat_Hero hat sprite; the glasses and nose slots are empty.
/// </summary>
public class Hat_Hero : Hat
{
	public Hat_Hero()
	{
		HatDressUp = "Hat_Hero";
		GalssesDressUp = string.Empty;
		NoseDressUp = string.Empty;
	}
}
