/*
 * Sets the axis a gradient runs along: horizontal or vertical.
 */
namespace Shapes2D
{
    public enum GradientAxis
    {
        Horizontal,
        Vertical
    }
}
