/// <summary>
/// Cloth preset with the Cloth_Pirate neck sprite and an empty back slot.
/// </summary>
public class Cloth_Pirate : Cloth
{
	public Cloth_Pirate()
	{
		BackDressUp = string.Empty;
		NeckDressUp = "Cloth_Pirate";
	}
}
