using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace YouViewer.UserControls
{
    /// <summary>
    /// A circle that fills its size with its Fill.
    /// </summary>
    public sealed class Circle : Shape
    {
        public Circle()
        {
            Stretch = Stretch.Fill;
        }

        protected override Geometry DefiningGeometry
        {
            get { return new EllipseGeometry(new Rect(0, 0, 1, 1)); }
        }
    }
}
