/*
 * Contract for grid items that hold a settable integer Id and are initialised from one.
 */
using UnityEngine;

public interface IGridItemInit {
    int Id { get; set; }

    void Init (int id);
}
