/*
 * Contract for objects that take a Start call with no arguments or result.
 */
using UnityEngine;

public interface IStart {
    void Start ();
}
