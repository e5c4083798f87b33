/*
 * Pins the rope's first child segment to the mouse by making it kinematic and moving it each frame
 * to the cursor's world position.
 */
using UnityEngine;

public class DragRopeWithMouse : MonoBehaviour
{
    public Rope rope;
    private Transform firstSegment;

    private void Start()
    {
        if (!rope)
            rope = GetComponent<Rope>();

        if (rope)
        {
            firstSegment = rope.transform.GetChild(0);
            firstSegment.GetComponent<Rigidbody2D>().isKinematic = true;
        }
    }

    private void Update()
    {
        if (rope)
        {
            // Converting to Vector2 drops the camera depth.
            Vector2 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            firstSegment.GetComponent<Rigidbody2D>().MovePosition(position);
        }
    }
}
