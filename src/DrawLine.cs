using UnityEngine;
using System.Collections.Generic;
using Vectrosity;

/// <summary>
/// One reusable Vectrosity line between two points; clear only hides it.
/// </summary>
public class DrawLine : MonoBehaviour {
    public  Texture  lineTexture;
    public  Color32  color;
    VectorLine line;
    float    lineWidth  = 12;
    float    textureScale = 5;
    /// <summary>
    /// A list of points to draw
    /// </summary>
    public List<Vector2> linePoints   = new List<Vector2>();
    /// <summary>
    /// Creates the line and enables it.
    /// Since the line is 2D, points are Vector2s
    /// </summary>
    public void createLine(Vector3 sp, Vector2 ep) {
        linePoints.Clear();
        linePoints.Add(new Vector2(sp.x,sp.y));
        linePoints.Add(new Vector2(ep.x, ep.y));
        // The line is created once and reused on every later call.
        if (line == null) {
            line = new VectorLine("Line", linePoints, lineTexture, lineWidth);
			line.textureScale = textureScale;
        }
        line.active = true;

        // Points are handed over before Draw so the new endpoints render this frame.
        line.points2 = linePoints;
        line.Draw();
        // The color is set after Draw, so a new color shows from the next draw on.
        line.color = color;
    }
    public void clear() {
        if (line==null)  return;
        line.active=false;
    }
}
