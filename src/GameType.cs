/*
 * Names the two game types, idle and puzzle, with Idle as zero.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Shapes2D;
using Water2D_ClipperLib;
using Polygon2DTriangulation;


public enum GameType {
    Idle,
    Puzzle
}
