/// <summary>
/// Cloth preset that puts the Close_Sword sprite on the back slot and leaves the neck slot empty.
/// </summary>
public class Close_Sword : Cloth
{
	public Close_Sword()
	{
		BackDressUp = "Close_Sword";
		NeckDressUp = string.Empty;
	}
}
