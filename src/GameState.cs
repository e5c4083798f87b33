/*
 * Tells a game still in progress apart from one that is over.
 */
using UnityEngine;

    public enum GameState {
        Normal,
        Over
    }
