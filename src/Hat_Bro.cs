/// <summary>
/// Hat preset using the glasses slot for Hat_Bro; the hat and nose slots are empty.
/// </summary>
public class Hat_Bro : Hat
{
	public Hat_Bro()
	{
		HatDressUp = string.Empty;
		GalssesDressUp = "Hat_Bro";
		NoseDressUp = string.Empty;
	}
}
