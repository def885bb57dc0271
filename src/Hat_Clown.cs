/// <summary>
/// Hat preset with the Hat_Clown_Hat hat and the Hat_Clown_Nose nose; the glasses slot is empty.
/// </summary>
public class Hat_Clown : Hat
{
	public Hat_Clown()
	{
		HatDressUp = "Hat_Clown_Hat";
		GalssesDressUp = string.Empty;
		NoseDressUp = "Hat_Clown_Nose";
	}
}
