/*
 * Sways the rope's first segment, made kinematic, by setting its horizontal velocity to
 * 2·sin(elapsed time) each frame, so it swings through about 4 units, one cycle every 2π seconds.
 */
using UnityEngine;

public class RopeSlefMovementControl : MonoBehaviour
{
    public Rope rope;
    private Transform firstSegment;
    private float elapsedTime;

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
        elapsedTime += Time.deltaTime;

        if (rope)
            firstSegment.GetComponent<Rigidbody2D>().velocity = new Vector2(2f * Mathf.Sin(elapsedTime), 0f);
    }
}
