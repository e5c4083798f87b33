/*
 * Join styles and end types used for closed polygons and open lines.
 */
namespace Water2D_ClipperLib
{
  public enum JoinType { jtSquare, jtRound, jtMiter };
  public enum EndType
  {
    etClosedPolygon,
    etClosedLine,
    etOpenButt,
    etOpenSquare,
    etOpenRound,
  }
}
