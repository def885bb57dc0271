/// <summary>
/// Cloth preset with the Cloth_Bat back sprite and an empty neck slot.
/// </summary>
public class Cloth_Bat : Cloth
{
	public Cloth_Bat()
	{
		BackDressUp = "Cloth_Bat";
		NeckDressUp = string.Empty;
	}
}
