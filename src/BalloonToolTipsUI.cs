using UnityEngine;

/// <summary>
/// The balloon tip that a tap on the dog-game cat shows.
/// </summary>
public class BalloonToolTipsUI : MonoBehaviour
{
	public static BalloonToolTipsUI Instance;

	[SerializeField]
	private GameObject balloon;

	private void Awake()
	{
		Instance = this;
	}

	public void Show()
	{
		balloon.SetActive(true);
	}
}
