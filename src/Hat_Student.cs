/// <summary>
/// Hat preset using the glasses slot for Hat_Student; the hat and nose slots are empty.
/// </summary>
public class Hat_Student : Hat
{
	public Hat_Student()
	{
		HatDressUp = string.Empty;
		GalssesDressUp = "Hat_Student";
		NoseDressUp = string.Empty;
	}
}
