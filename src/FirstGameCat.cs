/*
 * Keeps the cat's Animator off until the lid collider leaves its trigger, then plays the animation
 * and a meow.
 */
using UnityEngine;

public class FirstGameCat : MonoBehaviour
{
	private Animator ani;

	[SerializeField]
	private GameObject lid;

	private void Awake()
	{
		ani = GetComponent<Animator>();
		ani.enabled = false;
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject == lid)
		{
			ani.enabled = true;
			ani.Play(0);
			SoundHelper.CatMeow();
		}
	}

	private void Win()
	{
		Singleton<EventManager>.Instance.InvokingEvent(EventsType.GAME_WIN);
	}
}
