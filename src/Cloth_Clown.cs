/// <summary>
/// Cloth preset with the Cloth_Clown neck sprite, tilted to -101.23 instead of the base default.
/// </summary>
public class Cloth_Clown : Cloth
{
	public Cloth_Clown()
	{
		BackDressUp = string.Empty;
		NeckDressUp = "Cloth_Clown";
		NeckRotate = -101.23f;
	}
}
