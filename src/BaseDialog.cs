using UnityEngine;

/// <summary>
/// A popup that Show turns on with its context and Hide turns off again.
/// </summary>
public class BaseDialog : MonoBehaviour
{
    protected virtual void Awake()
    {
    }

    protected virtual void Update()
    {
    }

    public virtual void Show(DialogContext context)
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
