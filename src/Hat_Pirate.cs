/// <summary>
/// Hat preset with the Hat_Pirate_Hat hat and the Hat_Pirate_EyeGlasses glasses; the nose slot is
/// empty.
/// </summary>
public class Hat_Pirate : Hat
{
	public Hat_Pirate()
	{
		HatDressUp = "Hat_Pirate_Hat";
		GalssesDressUp = "Hat_Pirate_EyeGlasses";
		NoseDressUp = string.Empty;
	}
}
