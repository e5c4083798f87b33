namespace Water2D_ClipperLib
{
  /// <summary>
  /// Internal marker for whether an edge lies on the left or right.
  /// </summary>
  internal enum EdgeSide { esLeft, esRight };
}
