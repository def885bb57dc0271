/*
 * Spawns water drops from initWaterPoint while playing, one every 0.1 / initSpeed seconds, until
 * waterYield drops are used up. Play, Stop, keys 1 and 2, and the WAKE_UP_GAME event start and
 * stop the flow. The listener is added in Start and removed in OnDestroy.
 */
using System.Collections.Generic;
using Reg;
using UnityEngine;

public class Faucet : MonoBehaviour, IWakeUpHandler
{
	[SerializeField]
	private int waterYield;

	[SerializeField]
	private float initSpeed;

	[SerializeField]
	private float startForce;

	[SerializeField]
	private bool bl_play;

	private float timer;

	[SerializeField]
	private bool bl_startPlay = true;

	[SerializeField]
	private GameObject smallWater;

	[SerializeField]
	private GameObject bigWater;

	[SerializeField]
	private GameObject initWaterPoint;

	private List<GameObject> waterList;

	[SerializeField]
	private BeWateredTarget _beWateredTarget;

	private void Awake()
	{
		waterList = new List<GameObject>();
	}

	private void Start()
	{
		if (bl_play)
		{
			Play();
		}
		EventDispatcher.AddEventListener<AppEvent>(AppEventType.WAKE_UP_GAME, OnWakeUp);
	}

	private void OnDestroy()
	{
		EventDispatcher.RemoveEventListener<AppEvent>(AppEventType.WAKE_UP_GAME, OnWakeUp);
	}

	private void Update()
	{
		if (bl_play)
		{
			timer += Time.deltaTime;
			// With initSpeed 2 the interval is 0.05 s. The timer resets to zero after each drop
			// rather than carrying the remainder.
			if (timer >= 0.1f / initSpeed)
			{
				// Drops 3, 6, 9 and so on are big, because the count before spawning them is 2, 5,
				// 8.
				if (waterList.Count % 3 == 2)
				{
					InitWater(bigWater);
				}
				else
				{
					InitWater(smallWater);
				}
				timer = 0f;
			}
		}
		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			Play();
		}
		if (Input.GetKeyDown(KeyCode.Alpha2))
		{
			Stop();
		}
	}

	private void InitWater(GameObject waterObj)
	{
		GameObject go = Instantiate(waterObj, initWaterPoint.transform.position, Quaternion.identity, transform);
		go.SetActive(true);
		go.GetComponent<Rigidbody2D>().AddForce(new Vector2(-0.1f, -1f) * startForce);
		waterList.Add(go);
		waterYield--;
		if (waterYield == 0)
		{
			Stop();
		}
	}

	public void Play()
	{
		if (waterYield > 0)
		{
			if (bl_startPlay)
			{
				// Priming the timer to the full interval makes the first drop spawn on the next
				// Update instead of after a delay.
				timer = 0.1f / initSpeed;
			}
			bl_play = true;
		}
	}

	public void Stop()
	{
		bl_play = false;
		timer = 0f;
	}

	private void Over()
	{
		Debug.Log("there");
		_beWateredTarget.GameOverCallBack();
	}

	/// <summary>
	/// Resumes while drops remain, without priming the timer as Play does.
	/// </summary>
	public void OnWakeUp(AppEvent eventData)
	{
		if (waterYield > 0)
		{
			bl_play = true;
		}
	}
}
