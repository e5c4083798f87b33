/*
 * Creates, in Awake, an empty map from Dialog keys to BaseDialog instances.
 */
using System.Collections.Generic;
using UnityEngine;


public class DialogController : MonoBase
{
    Dictionary<Dialog, BaseDialog> dialogs;

    void Awake()
    {
        dialogs = new Dictionary<Dialog , BaseDialog>();
    }


}
