/*
 * Selects the triangulation algorithm, and DTSweep is its only member.
 */
namespace Polygon2DTriangulation
{
	public enum TriangulationAlgorithm
	{
		DTSweep
	};
}
