/// <summary>
/// Cloth preset with the Cloth_Angel back sprite and an empty neck slot.
/// </summary>
public class Cloth_Angel : Cloth
{
	public Cloth_Angel()
	{
		BackDressUp = "Cloth_Angel";
		NeckDressUp = string.Empty;
	}
}
