/// <summary>
/// Cloth preset whose neck slot uses the Hat_Hero sprite name; the back slot is empty.
/// </summary>
public class Cloth_Hero : Cloth
{
	public Cloth_Hero()
	{
		BackDressUp = string.Empty;
		NeckDressUp = "Hat_Hero";
	}
}
