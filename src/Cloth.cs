/// <summary>
/// Base outfit data: back and neck sprite names plus their default rotations; the names stay null
/// unless a subclass sets them.
/// </summary>
public class Cloth
{
	public string BackDressUp;

	public float BackRotate = -174.361f;

	public string NeckDressUp;

	public float NeckRotate = -149.23f;
}
