/// <summary>
/// Cloth preset with the Cloth_Student neck sprite and an empty back slot.
/// </summary>
public class Cloth_Student : Cloth
{
	public Cloth_Student()
	{
		BackDressUp = string.Empty;
		NeckDressUp = "Cloth_Student";
	}
}
