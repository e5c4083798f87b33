/*
 * Gradient shapes: linear, cylindrical or radial, with Linear as zero.
 */
namespace Shapes2D
{
    public enum GradientType
    {
        Linear,
        Cylindrical,
        Radial
    }
}
