/// <summary>
/// Cloth preset with the Cloth_Shark back sprite and an empty neck slot.
/// </summary>
public class Cloth_Shark : Cloth
{
	public Cloth_Shark()
	{
		BackDressUp = "Cloth_Shark";
		NeckDressUp = string.Empty;
	}
}
