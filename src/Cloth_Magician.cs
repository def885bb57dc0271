/// <summary>
/// Cloth preset with the Cloth_Magician neck sprite and an empty back slot.
/// </summary>
public class Cloth_Magician : Cloth
{
	public Cloth_Magician()
	{
		BackDressUp = string.Empty;
		NeckDressUp = "Cloth_Magician";
	}
}
