/*
 * Marks a polygon path as subject or clip input to clipping.
 */
namespace Water2D_ClipperLib
{
  public enum PolyType { ptSubject, ptClip };
}
