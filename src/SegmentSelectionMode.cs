/*
 * Chooses how segments are picked: round robin in rotation, or at random.
 */
using System;
using UnityEngine;

public enum SegmentSelectionMode {
    RoundRobin,
    Random,
}
