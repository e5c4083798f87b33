/*
 * Hands this object's Rigidbody2D over to physics when a WAKE_UP_GAME event arrives, by clearing
 * its kinematic flag.
 */
using DG.Tweening;
using Reg;
using UnityEngine;

public class AutoDropOut : MonoBehaviour, IWakeUpHandler
{
    private Rigidbody2D _rigid;
    private void Start()
    {
        EventDispatcher.AddEventListener<AppEvent>(AppEventType.WAKE_UP_GAME, OnWakeUp);
    }

    public void OnWakeUp(AppEvent eventData)
    {
        // Fetched on each wake; objects lacking a Rigidbody2D are ignored.
        _rigid = GetComponent<Rigidbody2D>();
        if (_rigid != null)
        {
            _rigid.isKinematic = false;
        }
    }

    private void OnDestroy()
    {
        EventDispatcher.RemoveEventListener<AppEvent>(AppEventType.WAKE_UP_GAME, OnWakeUp);
    }
}
