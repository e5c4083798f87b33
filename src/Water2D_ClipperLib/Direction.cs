namespace Water2D_ClipperLib
{
  /// <summary>
  /// Internal edge direction, right to left or left to right.
  /// </summary>
  internal enum Direction { dRightToLeft, dLeftToRight };
}
