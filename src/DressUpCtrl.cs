/*
 * Dresses a cat's sprite renderers from the saved skin choice. Start reads the hat and cloth from
 * the skin model into a DressUp. DressUpProp then loads a sprite from Resources for every slot
 * whose name is not empty and sets the neck rotation. Objects whose name contains "ShowPanelCat"
 * take a main-menu path: a fixed neck angle, a shift for one neck item, and extra child renderers
 * for some back items. Those renderers go on the UI sorting layer when the name also contains
 * "(Clone)".
 */
using UnityEngine;

public class DressUpCtrl : MonoBehaviour
{
	private DressUp _dressUp;

	[SerializeField]
	private SpriteRenderer _BackType;

	[SerializeField]
	private SpriteRenderer _ClothType;

	[SerializeField]
	private SpriteRenderer _EyeType;

	[SerializeField]
	private SpriteRenderer _HatType;

	[SerializeField]
	private SpriteRenderer _MouthType;

	[SerializeField]
	private SpriteRenderer _NeckType;

	[SerializeField]
	private SpriteRenderer _NoseType;

	[SerializeField]
	private SpriteRenderer _ShameShadeOutSide;

	[SerializeField]
	private SpriteRenderer _ShameShadeInSide;

	/// <summary>
	/// The name check picks the menu variant of ReadData; it must run first because DressUpProp
	/// reads _dressUp.
	/// </summary>
	private void Start()
	{
		if (gameObject.name.Contains("ShowPanelCat"))
		{
			ReadData(mainMenuScene: true);
		}
		else
		{
			ReadData();
		}
		DressUpProp();
	}

	private void ReadData()
	{
		string hat = Singleton<SkinSystemModel>.Instance.SkinData.CatHats.ToString();
		string cloth = Singleton<SkinSystemModel>.Instance.SkinData.CatClothers.ToString();
		_dressUp = new DressUp();
		_dressUp.SetValue(hat, cloth);
	}

	/// <summary>
	/// Does the same read as ReadData(), then overrides the cloth's neck angle with -90 and moves
	/// the neck renderer half a unit left for Cloth_Bro.
	/// </summary>
	private void ReadData(bool mainMenuScene)
	{
		string hat = Singleton<SkinSystemModel>.Instance.SkinData.CatHats.ToString();
		string cloth = Singleton<SkinSystemModel>.Instance.SkinData.CatClothers.ToString();
		_dressUp = new DressUp();
		_dressUp.SetValue(hat, cloth);
		_dressUp.NeckRotate = -90f;
		if (_dressUp._NeckType != null && _dressUp._NeckType.Equals("Cloth_Bro"))
		{
			_NeckType.transform.position += new Vector3(-0.5f, 0f, 0f);
		}
	}

	/// <summary>
	/// An empty name skips its slot, so that renderer keeps its scene sprite. Eye, mouth, nose and
	/// shade names are looked up among the hat sprites; cloth and neck names among the cloth
	/// sprites.
	/// </summary>
	private void DressUpProp()
	{
		if (_dressUp._BackType != string.Empty)
		{
			ChangeBackModel();
		}
		if (_dressUp._ClothType != string.Empty)
		{
			_ClothType.sprite = GetClothSprite(_dressUp._ClothType);
		}
		if (_dressUp._EyeType != string.Empty)
		{
			_EyeType.sprite = GetHatSprite(_dressUp._EyeType);
		}
		if (_dressUp._HatType != string.Empty)
		{
			_HatType.sprite = GetHatSprite(_dressUp._HatType);
		}
		if (_dressUp._MouthType != string.Empty)
		{
			_MouthType.sprite = GetHatSprite(_dressUp._MouthType);
		}
		if (_dressUp._NeckType != string.Empty)
		{
			_NeckType.sprite = GetClothSprite(_dressUp._NeckType);
		}
		if (_dressUp._NoseType != string.Empty)
		{
			_NoseType.sprite = GetHatSprite(_dressUp._NoseType);
		}
		if (_dressUp._ShameShadeInsideType != string.Empty)
		{
			_ShameShadeInSide.sprite = GetHatSprite(_dressUp._ShameShadeInsideType);
		}
		if (_dressUp._ShameShaderOutSideType != string.Empty)
		{
			_ShameShadeOutSide.sprite = GetHatSprite(_dressUp._ShameShaderOutSideType);
		}
		// This runs even when the neck slot is empty, so the menu's -90 override always reaches
		// the renderer.
		_NeckType.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, _dressUp.NeckRotate));
	}

	private Sprite GetHatSprite(string name)
	{
		return Resources.Load<Sprite>("Sprites/SkinItem/Hats/" + name);
	}

	private Sprite GetClothSprite(string name)
	{
		return Resources.Load<Sprite>("Sprites/SkinItem/Clothers/" + name);
	}

	/// <summary>
	/// Outside ShowPanelCat objects, or for any back name not listed below, the name is simply
	/// loaded onto _BackType. The listed cases return before reaching that line.
	/// </summary>
	private void ChangeBackModel()
	{
		if (gameObject.name.Contains("ShowPanelCat"))
		{
			switch (_dressUp._BackType)
			{
			case "Cloth_Angel":
				// Wings are mirrored pairs: for Cloth_Angel, children sit at x = -2.38 and x =
				// 2.38, and the left one is flipped.
				CreatBackModels(new Vector3[2]
				{
					new Vector3(-2.38f, 0f, 0f),
					new Vector3(2.38f, 0f, 0f)
				});
				return;
			case "Cloth_Bat":
				CreatBackModels(new Vector3[2]
				{
					new Vector3(-1.8f, 0f, 0f),
					new Vector3(1.8f, 0f, 0f)
				});
				return;
			case "Close_Sword":
				_BackType.sprite = GetClothSprite(_dressUp._BackType);
				_BackType.transform.localPosition = new Vector3(1.77f, -1.58f, 0f);
				// Unity appends "(Clone)" to instantiated objects, so spawned menu cats draw the
				// sword at order 550 and scene ones at 20.
				if (gameObject.name.Contains("ShowPanelCat(Clone)"))
				{
					_BackType.sortingOrder = 550;
				}
				else
				{
					_BackType.sortingOrder = 20;
				}
				return;
			case "Cloth_Butterfly":
			{
				// Makes two children: the left at (-1.6, -0.7), rotated +90 and flipped; the right
				// at (1.7, -0.7), rotated -90. Both use the same layer rules as CreatBackModels.
				for (int i = 0; i < 2; i++)
				{
					SpriteRenderer spriteRenderer = new GameObject().AddComponent<SpriteRenderer>();
					spriteRenderer.transform.SetParent(_BackType.gameObject.transform, false);
					if (i == 0)
					{
						spriteRenderer.gameObject.transform.localPosition = new Vector3(-1.6f, -0.7f, 0f);
						spriteRenderer.gameObject.name = "_dressUp._BackType" + i;
						spriteRenderer.sprite = GetClothSprite(_dressUp._BackType);
						if (gameObject.name.Contains("ShowPanelCat(Clone)"))
						{
							spriteRenderer.sortingLayerName = "UI";
							spriteRenderer.sortingOrder = 510;
						}
						else
						{
							spriteRenderer.sortingLayerName = "Character";
							spriteRenderer.sortingOrder = -15;
						}
						spriteRenderer.transform.Rotate(Vector3.forward * 90f);
						spriteRenderer.flipX = true;
					}
					else
					{
						spriteRenderer.gameObject.transform.localPosition = new Vector3(1.7f, -0.7f, 0f);
						spriteRenderer.gameObject.name = "_dressUp._BackType" + i;
						spriteRenderer.sprite = GetClothSprite(_dressUp._BackType);
						if (gameObject.name.Contains("ShowPanelCat(Clone)"))
						{
							spriteRenderer.sortingLayerName = "UI";
							spriteRenderer.sortingOrder = 510;
						}
						else
						{
							spriteRenderer.sortingLayerName = "Character";
							spriteRenderer.sortingOrder = -15;
						}
						spriteRenderer.transform.Rotate(Vector3.forward * -90f);
					}
				}
				return;
			}
			}
		}
		_BackType.sprite = GetClothSprite(_dressUp._BackType);
	}

	/// <summary>
	/// Creates one child renderer per position under _BackType, each showing the back sprite, and
	/// flips only the first so the pair mirrors.
	/// </summary>
	private void CreatBackModels(Vector3[] poses, int sortingOrder = -100)
	{
		for (int i = 0; i < poses.Length; i++)
		{
			SpriteRenderer spriteRenderer = new GameObject().AddComponent<SpriteRenderer>();
			spriteRenderer.transform.SetParent(_BackType.gameObject.transform, false);
			spriteRenderer.gameObject.transform.localPosition = poses[i];
			spriteRenderer.gameObject.name = "_dressUp._BackType" + i;
			spriteRenderer.sprite = GetClothSprite(_dressUp._BackType);
			if (gameObject.name.Contains("ShowPanelCat(Clone)"))
			{
				spriteRenderer.sortingLayerName = "UI";
				spriteRenderer.sortingOrder = 510;
			}
			else
			{
				spriteRenderer.sortingLayerName = "Character";
				spriteRenderer.sortingOrder = -15;
			}
			if (i == 0)
			{
				spriteRenderer.flipX = true;
			}
			// -100 means no override; any other value replaces the layer's order. The calls here
			// pass none, so 510 or -15 stands.
			if (sortingOrder != -100)
			{
				spriteRenderer.sortingOrder = sortingOrder;
			}
		}
	}
}
