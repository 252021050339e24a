// Stand-in of the Vectrosity line plug-in (not its code): a line keeps its points, colour and
// state; Draw counts the draws. Nothing is rendered.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
    public class VectorLine
    {
        public string name;
        public List<Vector2> points2;
        public Texture texture;
        public float lineWidth;
        public float textureScale;
        public bool active = true;
        public Color32 color;

        public VectorLine(string name, List<Vector2> points, Texture texture, float width)
        {
            this.name = name;
            points2 = points;
            this.texture = texture;
            lineWidth = width;
        }

        public void Draw()
        {

        }
    }
}
