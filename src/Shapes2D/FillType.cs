/*
 * Shape fill kinds, from none or solid colour to gradients, patterns and textures.
 */
namespace Shapes2D
{
    public enum FillType
    {
        None,
        MatchOutlineColor,
        SolidColor,
        Gradient,
        Grid,
        CheckerBoard,
        Stripes,
        Texture
    }
}
