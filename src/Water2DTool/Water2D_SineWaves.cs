/*
 * Selects between a single sine wave and multiple sine waves.
 */
using UnityEngine;

namespace Water2DTool 
{ 
    public enum Water2D_SineWaves
    {
        SingleSineWave,
        MultipleSineWaves
    }
}
