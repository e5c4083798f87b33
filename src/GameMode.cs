/*
 * Declares the two play modes, normal play and hint play, Common first.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Shapes2D;
using Water2D_ClipperLib;
using Polygon2DTriangulation;


public enum GameMode {
    Common,//正常
    Hint//Hint
}
