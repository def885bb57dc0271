/*
 * Animates a scorpion and declares a win once it has moved more than distance from where it stood
 * in Awake. Win stops its sound, plays the BeAttack animation, tells DogGame_CatPanel to smile
 * when one exists, and raises GAME_WIN. isWin keeps the win from firing more than once.
 */
using UnityEngine;

public class Scorpion : MonoBehaviour
{
	public enum EAni
	{
		Idel,
		BeAttack,
		Empty
	}

	private bool attacking;

	private Animator ani;

	[SerializeField]
	private float distance;

	private Vector3 initPos;

	private bool isWin;

	private AudioSource _audio;

	private void Awake()
	{
		Init();
	}

	protected void Start()
	{
		PlayAni(EAni.Idel);
		_audio = gameObject.GetComponent<AudioSource>();
		// A clip is loaded only when the AudioSource is added here; an existing AudioSource keeps
		// its own clip.
		if (null == _audio)
		{
			_audio = gameObject.AddComponent<AudioSource>();
			_audio.clip = Resources.Load<AudioClip>("Sound/Game_Scorpion");
		}
	}

	private void PlaySound()
	{
		_audio.Play();
	}

	protected void Update()
	{
		if (Input.GetKeyDown(KeyCode.Alpha0))
		{
			PlayAni(EAni.Idel);
		}
		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			PlayAni(EAni.BeAttack);
		}
		if (Input.GetKeyDown(KeyCode.Alpha2))
		{
			StopAni();
		}
		if (Vector3.Distance(transform.position, initPos) > distance && !isWin)
		{
			Win();
			isWin = true;
		}
	}

	public void PlayAni(EAni eAni)
	{
		if (!ani.enabled)
		{
			ani.enabled = true;
		}
		// The Animations parameter takes the enum's index: Idel 0, BeAttack 1, Empty 2.
		ani.SetInteger("Animations", (int)eAni);
	}

	public void StopAni()
	{
		ani.enabled = false;
	}

	private void Init()
	{
		ani = GetComponent<Animator>();
		initPos = transform.position;
	}

	private void Win()
	{
		_audio.Stop();
		PlayAni(EAni.BeAttack);
		if (DogGame_CatPanel.Instance != null)
		{
			DogGame_CatPanel.Instance.ChangeSmile();
		}
		Singleton<EventManager>.Instance.InvokingEvent(EventsType.GAME_WIN);
	}

	private void PlayEmpty()
	{
		PlayAni(EAni.Empty);
	}
}
