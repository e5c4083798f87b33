/*
 * Contract for objects that take an Awake call with no arguments or result.
 */
using UnityEngine;

public interface IAwake {
    void Awake ();
}
