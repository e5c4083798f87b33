using UnityEngine;

/// <summary>
/// While time runs, gives each dynamic body inside its collider the zone's gravity scale (negative: it rises).
/// </summary>
public class GravityZone : MonoBehaviour
{
    public float gravityScale = 1;
    private Collider2D zone;

    void Awake()
    {
        zone = GetComponent<Collider2D>();
    }

    public void Init(float scale)
    {
        gravityScale = scale;
    }

    void FixedUpdate()
    {
        foreach (Rigidbody2D body in FindObjectsOfType<Rigidbody2D>())
        {
            if (body.bodyType == RigidbodyType2D.Dynamic && zone.OverlapPoint(body.position))
            {
                body.gravityScale = gravityScale;
            }
        }
    }
}
