using UnityEngine;

/// <summary>
/// Empty panel component; it has no behaviour of its own.
/// </summary>
public class PlayPanelController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
