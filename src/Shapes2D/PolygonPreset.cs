/*
 * Preset polygon shapes. Members count up from Custom at 0, so Star is 11 and Arrow's explicit 12
 * continues the run.
 */
namespace Shapes2D
{
    public enum PolygonPreset
    {
        Custom,
        Triangle,
        Diamond,
        Pentagon,
        Hexagon,
        Heptagon,
        Octagon,
        Nonagon,
        Decagon,
        Hendecagon,
        Dodecagon,
        Star,
        Arrow = 12
    }
}
