/*
 * Shows a countdown digit that fades and grows within each second, reachable through the static
 * Instance set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountDownSprite : MonoBehaviour
{
	[SerializeField]
	private Text _countDownText;

	public static CountDownSprite Instance;

	private void Awake()
	{
		Instance = this;
		_countDownText.gameObject.SetActive(false);
	}

	public void UpdateShow(float timer)
	{
		if (!_countDownText.gameObject.activeSelf)
		{
			_countDownText.gameObject.SetActive(true);
		}
		// Example: timer 2.3 shows "2" at alpha 0.3, and the parent is scaled to 2 - 0.3 = 1.7.
		_countDownText.text = ((int)timer).ToString();
		float fraction = timer % 1f;
		_countDownText.color = new Color(_countDownText.color.r, _countDownText.color.g, _countDownText.color.b, fraction);
		_countDownText.transform.parent.localScale = new Vector3(1f - fraction + 1f, 1f - fraction + 1f, 1f);
	}
}
