/*
 * A finishing pet that ends the level as a win once it is moved farther than a set distance from
 * where it started. Awake caches its Animator and start position. Start plays the idle animation
 * and a sound, and Update checks the distance every frame. Win silences it, plays the hit
 * animation and particles, makes the cat panel smile and raises the GAME_WIN event. Number keys 0
 * to 2 drive the animations directly.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 禿鷹(完結寵物)
/// </summary>
public class Vulture : FinishPet
{
    /// <summary>
    /// Each value is sent as the integer Animator parameter Animations: Idel 0, BeAttack 1, Empty
    /// 2.
    /// </summary>
    public enum EAni {
        Idel,
        BeAttack,
        Empty,
    }

    private bool attacking;
    private Animator ani;
    [SerializeField] private float distance;
    private Vector3 initPos;
    private bool isWin;
    private AudioSource _audio;

    [SerializeField]
    private ParticleSystem _particleSystem;

    protected override void Awake()
    {
        base.Awake();

        Init();
    }

    protected void Start()
    {
        PlayAni(EAni.Idel);

        _audio = gameObject.GetComponent<AudioSource>();

        // A clip is loaded only when the AudioSource is added here. An existing source keeps its
        // own clip.
        if (null == _audio)
        {
            _audio = gameObject.AddComponent<AudioSource>();
            _audio.clip = Resources.Load<AudioClip>("Sound/Game_Vulture");
        }

        StartCoroutine(PlaySound());
    }

    private IEnumerator PlaySound()
    {
        _audio.volume = 0.5f;
        _audio.Play();

        yield return new WaitForSeconds(_audio.clip.length);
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
            _particleSystem.Play();
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            StopAni();
        }


        // isWin makes Win fire once. For example, with distance 3 and a start at the origin,
        // reaching (2, 2.5, 0), about 3.2 away, triggers it.
        if (Vector3.Distance(transform.position, initPos) > distance && !isWin)
        {
            Win();
            isWin = true;
        }
    }

    public void PlayAni(EAni eAni)
    {
        // Re-enabled because StopAni freezes the animation by disabling the Animator.
        if (!ani.enabled)
        {
            ani.enabled = true;
        }

        ani.SetInteger("Animations",(int)eAni);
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
        _particleSystem.Play();
        if (DogGame_CatPanel.Instance != null)
            DogGame_CatPanel.Instance.ChangeSmile();

        Singleton<EventManager>.Instance.InvokingEvent(EventsType.GAME_WIN);
    }

    private void PlayEmpty()
    {
        PlayAni(EAni.Empty);
    }
}
