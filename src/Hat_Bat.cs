/// <summary>
/// Hat preset with the Hat_Bat hat sprite; the glasses and nose slots are empty.
/// </summary>
public class Hat_Bat : Hat
{
	public Hat_Bat()
	{
		HatDressUp = "Hat_Bat";
		GalssesDressUp = string.Empty;
		NoseDressUp = string.Empty;
	}
}
