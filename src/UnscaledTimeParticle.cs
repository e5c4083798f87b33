/*
 * Manually advances a particle system by real time whenever the game's time scale is nearly zero.
 */
using DG.Tweening;
using Reg;
using UnityEngine;

public class UnscaledTimeParticle : MonoBehaviour {
    [SerializeField]
    public ParticleSystem particleSystem;

    private void Update()
    {
        if (Time.timeScale < 0.01f)
        {
            particleSystem.Simulate(Time.unscaledDeltaTime, true, false);
        }
    }
}
