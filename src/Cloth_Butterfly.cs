/// <summary>
/// Cloth preset with the Cloth_Butterfly back sprite and an empty neck slot.
/// </summary>
public class Cloth_Butterfly : Cloth
{
	public Cloth_Butterfly()
	{
		BackDressUp = "Cloth_Butterfly";
		NeckDressUp = string.Empty;
	}
}
