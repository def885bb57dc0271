/*
 * GameOverCallBack raises GAME_OVER through the shared EventManager singleton.
 */
using UnityEngine;

public class BeWateredTarget : MonoBehaviour
{
	public void GameOverCallBack()
	{
		Singleton<EventManager>.Instance.InvokingEvent(EventsType.GAME_OVER);
	}
}
