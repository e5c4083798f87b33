// Stand-in for the engine's camera: an orthographic view mapping screen pixels to world units and back.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The first enabled camera in the scene tagged "MainCamera", else null.</summary>
        public static Camera main
        {
            get
            {
                foreach (var c in FindObjectsOfType<Camera>())
                {
                    if (c.enabled && c.CompareTag("MainCamera"))
                        return c;
                }
                return null;
            }
        }

        /// <summary>World units per screen pixel.</summary>
        private float UnitsPerPixel => 2 * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            var c = transform.position;
            float k = UnitsPerPixel;
            return new Vector3(c.x + (screen.x - Screen.width / 2f) * k, c.y + (screen.y - Screen.height / 2f) * k, c.z + screen.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            var c = transform.position;
            float k = UnitsPerPixel;
            return new Vector3((world.x - c.x) / k + Screen.width / 2f, (world.y - c.y) / k + Screen.height / 2f, world.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 screen) => new Ray(ScreenToWorldPoint(screen), Vector3.forward);
    }
}
