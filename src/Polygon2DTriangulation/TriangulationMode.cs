/*
 * Selects the triangulation mode: unconstrained, constrained, or polygon input.
 */
namespace Polygon2DTriangulation
{
	public enum TriangulationMode
	{
		Unconstrained,
		Constrained,
		Polygon
	};
}
