/// <summary>
/// Holds the sprite names and rotations for each cat outfit slot. The constructor fills every name
/// slot from its optional arguments. SetValue turns a hat name and a cloth name into Hat and Cloth
/// presets and copies their back, neck, glasses, hat and nose names and rotations over. The mouth,
/// cloth and shade slots keep whatever the constructor gave them.
/// </summary>
public class DressUp
{
	public string _BackType;

	public float BackRotate = -174.361f;

	public string _ClothType;

	public string _EyeType;

	public string _HatType;

	public string _MouthType;

	public string _NeckType;

	public float NeckRotate = -149.23f;

	public string _NoseType;

	public string _ShameShadeInsideType;

	public string _ShameShaderOutSideType;

	public float HatRotate = -168f;

	public float GalssesRotate = -195.071f;

	public float NoseRotate = -180f;

	/// <summary>
	/// Every slot defaults to an empty string, which DressUpCtrl treats as "leave this renderer's
	/// sprite alone".
	/// </summary>
	public DressUp(string _skinGroup = "", string _backType = "", string clothType = "", string _eyeType = "", string _hatType = "", string _mouthType = "", string _neckType = "", string _noseType = "", string _shameShadeInsideType = "", string _shameShadeOutSideShade = "")
	{
		_BackType = _backType;
		_ClothType = clothType;
		_EyeType = _eyeType;
		_HatType = _hatType;
		_MouthType = _mouthType;
		_NeckType = _neckType;
		_NoseType = _noseType;
		_ShameShadeInsideType = _shameShadeInsideType;
		_ShameShaderOutSideType = _shameShadeOutSideShade;
	}

	/// <summary>
	/// Names must match exactly, case included (for example "Hat_bird"). A null or unknown name
	/// keeps the base Hat or Cloth, whose sprite names are null and whose rotations are the
	/// defaults.
	/// </summary>
	public void SetValue(string Hat, string Cloth)
	{
		Hat hat = new Hat();
		Cloth cloth = new Cloth();
		if (Hat != null)
		{
			if (Hat == "Hat_Banana")
			{
				hat = new Hat_Banana();
			}
			else if (Hat == "Hat_Clown")
			{
				hat = new Hat_Clown();
			}
			else if (Hat == "Hat_Pirate")
			{
				hat = new Hat_Pirate();
			}
			else if (Hat == "Hat_Magician")
			{
				hat = new Hat_Magician();
			}
			else if (Hat == "Hat_Bro")
			{
				hat = new Hat_Bro();
			}
			else if (Hat == "Hat_Hero")
			{
				hat = new Hat_Hero();
			}
			else if (Hat == "Hat_Angel")
			{
				hat = new Hat_Angel();
			}
			else if (Hat == "Hat_Bat")
			{
				hat = new Hat_Bat();
			}
			else if (Hat == "Hat_Student")
			{
				hat = new Hat_Student();
			}
			else if (Hat == "Hat_bird")
			{
				hat = new Hat_bird();
			}
			else if (Hat == "Hat_Christmas")
			{
				hat = new Hat_Christmas();
			}
			else if (Hat == "Hat_Cook")
			{
				hat = new Hat_Cook();
			}
			else if (Hat == "Hat_Hat1")
			{
				hat = new Hat_Hat1();
			}
			else if (Hat == "Hat_Hat2")
			{
				hat = new Hat_Hat2();
			}
			else if (Hat == "Hat_Hat3")
			{
				hat = new Hat_Hat3();
			}
			else if (Hat == "Hat_OuterSpace")
			{
				hat = new Hat_OuterSpace();
			}
		}
		if (Cloth != null)
		{
			switch (Cloth)
			{
			case "Cloth_Shark":
				cloth = new Cloth_Shark();
				break;
			case "Cloth_Clown":
				cloth = new Cloth_Clown();
				break;
			case "Cloth_Pirate":
				cloth = new Cloth_Pirate();
				break;
			case "Cloth_Magician":
				cloth = new Cloth_Magician();
				break;
			case "Cloth_Bro":
				cloth = new Cloth_Bro();
				break;
			case "Cloth_Hero":
				cloth = new Cloth_Hero();
				break;
			case "Cloth_Angel":
				cloth = new Cloth_Angel();
				break;
			case "Cloth_Bat":
				cloth = new Cloth_Bat();
				break;
			case "Cloth_Student":
				cloth = new Cloth_Student();
				break;
			case "Close_Sword":
				cloth = new Close_Sword();
				break;
			case "Cloth_Butterfly":
				cloth = new Cloth_Butterfly();
				break;
			}
		}
		// Example: Cloth "Cloth_Clown" with Hat "Hat_Pirate" gives an empty back, neck
		// "Cloth_Clown" at -101.23, hat "Hat_Pirate_Hat", glasses "Hat_Pirate_EyeGlasses" and an
		// empty nose.
		_BackType = cloth.BackDressUp;
		_NeckType = cloth.NeckDressUp;
		_EyeType = hat.GalssesDressUp;
		_HatType = hat.HatDressUp;
		_NoseType = hat.NoseDressUp;
		BackRotate = cloth.BackRotate;
		NeckRotate = cloth.NeckRotate;
		HatRotate = hat.HatRotate;
		GalssesRotate = hat.GalssesRotate;
		NoseRotate = hat.NoseRotate;
	}
}
