/*
 * Runs a fire-hydrant round: a wake-up event (after 1.5 seconds) or key 1 starts particles, a
 * one-shot sound followed by a looping one, and a countdown from 3.9 seconds shown as fading,
 * growing digits. When the whole part reaches 0 it dispatches GAME_OVER with 3; key 2 or Stop
 * halts everything. Awake fetches the audio source before Start calls Stop, so the object begins
 * idle.
 */
using Reg;
using UnityEngine;
using UnityEngine.UI;

public class Firehydrant : MonoBehaviour, IWakeUpHandler
{

    [SerializeField] private Text _countDownText;
    [SerializeField] private ParticleSystem[] _particleSystems;
    private AudioSource audio;

    private bool bl_Play;
    /// <summary>
    /// Countdown in seconds; only its integer part is displayed and tested.
    /// </summary>
    private float timer = 3.9f;

    private void Awake()
    {
        Init();
    }

    private void Start()
    {
        EventDispatcher.AddEventListener<AppEvent>(AppEventType.WAKE_UP_GAME, OnWakeUp);

        Singleton<SaveDateCtrl>.Instance.GetType();
        Stop();
    }

    private void OnDestroy()
    {
        // Unregisters so the dispatcher no longer calls this handler after destruction.
        EventDispatcher.RemoveEventListener<AppEvent>(AppEventType.WAKE_UP_GAME, OnWakeUp);
    }

    private void Update()
    {
        CountDown();

        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            Play();
        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            Stop();
        }
    }


    private void Init()
    {
        _countDownText.text = string.Empty;
        audio = GetComponent<AudioSource>();
        audio.Stop();
    }

    public void Play()
    {
        bl_Play = true;
        timer = 3.9f;
        PlaySound();
        foreach (var ps in _particleSystems)
            ps.Play();
    }

    public void Stop()
    {
        bl_Play = false;
        audio.Stop();
        // Cancels the pending switch to the looping clip that PlaySound schedules 0.1 seconds
        // ahead, which would otherwise restart sound after stopping.
        CancelInvoke("PlayCiAudio");
        foreach (var ps in _particleSystems)
            ps.Stop();
    }

    private void CountDown()
    {
        if (!bl_Play) return;

        // Counts while the truncated value is positive, that is until timer drops below 1; Win
        // then runs once because it clears bl_Play.
        if ((int) timer > 0)
        {
            timer -= Time.deltaTime;
            UpdateShowText();
        }
        else
        {
            Win();
        }
    }

    private void UpdateShowText()
    {
        _countDownText.text = ((int) timer).ToString();
        if (((int) timer) != 0)
        {
            // k is the fraction left of the current second: at timer 3.4 the digit 3 has alpha 0.4
            // and scale 1.6, fading out and growing toward 2 as that second ends.
            float k = timer % 1;
            _countDownText.color = new Color(_countDownText.color.r, _countDownText.color.g, _countDownText.color.b,
                timer % 1);
            _countDownText.transform.parent.localScale =
                new Vector3((1 - k) + 1, (1 - k) + 1, 1f);
        }
    }


    private void Win()
    {
        bl_Play = false;
        EventDispatcher.DispatchEventWith(AppEventType.GAME_OVER, 3);
    }

    
    /// <summary>
    /// 游戏唤醒
    /// </summary>
    /// <param name="eventData"></param>
    public void OnWakeUp(AppEvent eventData)
    {
        Invoke("EnableFirehydrant", 1.5f);
    }

    private void EnableFirehydrant()
    {
        Play();
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    private void PlaySound()
    {
        audio.clip = Resources.Load<AudioClip>("Sound/Firehydrant_pu");
        audio.loop = false;
        audio.Play();
        Invoke("PlayCiAudio", 0.1f);
    }

    /// <summary>
    /// 播放持续声音
    /// </summary>
    private void PlayCiAudio()
    {
        audio.clip = Resources.Load<AudioClip>("Sound/Firehydrant_ci");
        audio.loop = true;
        audio.Play();
    }
}
