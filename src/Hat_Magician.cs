/// <summary>
/// Hat preset with the Hat_Magician hat sprite; the glasses and nose slots are empty.
/// </summary>
public class Hat_Magician : Hat
{
	public Hat_Magician()
	{
		HatDressUp = "Hat_Magician";
		GalssesDressUp = string.Empty;
		NoseDressUp = string.Empty;
	}
}
