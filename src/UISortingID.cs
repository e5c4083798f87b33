/*
 * Sorting identifier whose only member, Dialog, carries the value 500.
 */
using UnityEngine;


    public enum UISortingId
    {
        Dialog = 500,
    }
