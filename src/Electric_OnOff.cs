/*
 * Drives a toggle that broadcasts power on or off through SET_ISON and swaps the button's sprite:
 * buttonSprites[0] for on, [1] for off. Start sends the state set by bl_isTrigger, where true
 * means off, and every trigger entry flips it.
 */
using Reg;
using UnityEngine;

public class Electric_OnOff : MonoBehaviour
{
	public enum OnOfftype
	{
		OpenBtn,
		CloseBtn
	}

	[SerializeField]
	private OnOfftype _onOfftype;

	[SerializeField]
	private GameObject OnOffBtn;

	[SerializeField]
	private bool bl_isTrigger;

	[SerializeField]
	private Sprite[] buttonSprites;

	private void Awake()
	{
		Init();
	}

	private void Start()
	{
		if (bl_isTrigger)
		{
			CloseElectric();
		}
		else
		{
			OpenElectric();
		}
	}

	private void Update()
	{
		// Pushes the button along its own up axis every frame with a force of 2.
		OnOffBtn.GetComponent<Rigidbody2D>().AddForce(OnOffBtn.transform.up * 2f);
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		Debug.Log("there");
		TriggerBtn();
	}

	private void Init()
	{
	}

	private void TriggerBtn(OnOfftype onOfftype)
	{
		if (!bl_isTrigger)
		{
			switch (onOfftype)
			{
			case OnOfftype.OpenBtn:
				OpenElectric();
				break;
			case OnOfftype.CloseBtn:
				CloseElectric();
				break;
			}
			bl_isTrigger = true;
		}
	}

	/// <summary>
	/// Flips the state: a triggered switch turns on and clears the flag, while an untriggered one
	/// turns off and sets it.
	/// </summary>
	private void TriggerBtn()
	{
		if (bl_isTrigger)
		{
			OpenElectric();
		}
		else
		{
			CloseElectric();
		}
		bl_isTrigger = !bl_isTrigger;
	}

	private void OpenElectric()
	{
		EventDispatcher.DispatchEventWith(AppEventType.SET_ISON, true);
		OnOffBtn.GetComponent<SpriteRenderer>().sprite = buttonSprites[0];
	}

	private void CloseElectric()
	{
		EventDispatcher.DispatchEventWith(AppEventType.SET_ISON, false);
		OnOffBtn.GetComponent<SpriteRenderer>().sprite = buttonSprites[1];
	}
}
