/// <summary>
/// Base headwear data: hat, glasses and nose sprite names with default rotations; the names stay
/// null unless a subclass sets them.
/// </summary>
public class Hat
{
	public string HatDressUp;

	public string GalssesDressUp;

	public string NoseDressUp;

	public float HatRotate = -168f;

	public float GalssesRotate = -195.071f;

	public float NoseRotate = -180f;
}
