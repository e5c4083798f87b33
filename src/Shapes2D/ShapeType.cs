/*
 * Basic shape kinds: ellipse, polygon, rectangle, triangle or path.
 */
namespace Shapes2D
{
    public enum ShapeType
    {
        Ellipse,
        Polygon,
        Rectangle,
        Triangle,
        Path,
    }
}
