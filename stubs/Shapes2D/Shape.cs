// Stand-in for the shape-drawing asset package's Shape component (a renderer: it draws nothing here).
using UnityEngine;

namespace Shapes2D
{
    public class Shape : MonoBehaviour { }
}
