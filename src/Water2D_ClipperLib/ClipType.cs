/*
 * Boolean clipping operations: intersection, union, difference or exclusive or.
 */
namespace Water2D_ClipperLib
{
  public enum ClipType { ctIntersection, ctUnion, ctDifference, ctXor };
}
