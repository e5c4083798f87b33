/*
 * Orientation results: clockwise, counter-clockwise, or collinear when neither applies.
 */
namespace Polygon2DTriangulation
{
	public enum Orientation
	{
		CW,
		CCW,
		Collinear
	};
}
