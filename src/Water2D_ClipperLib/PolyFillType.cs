/*
 * Polygon fill rules: even-odd, non-zero, positive or negative winding.
 */
namespace Water2D_ClipperLib
{
  public enum PolyFillType { pftEvenOdd, pftNonZero, pftPositive, pftNegative };
}
