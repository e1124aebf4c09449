/*
 * Stores a rectangle as left, top, width and height floats; they can be set from outside but are
 * read only inside the class.
 */
namespace Utils
{
    public class Rect
    {
        public float Left { private get; set; }
        public float Top { private get; set; }
        public float Width { private get; set; }
        public float Height { private get; set; }

        public Rect(float left, float top, float width, float height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }
    }
}
