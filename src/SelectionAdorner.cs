/*
 * Draws a brush-filled rectangle over an element as an adorner that has exactly one visual child.
 * The rectangle is sized once in the constructor, and measure and arrange simply pass through to
 * it. Horizontal and vertical scale factors are added to the adorner's render transform. Each
 * change to them asks the owning adorner layer to update. Both factors start at 0, so nothing
 * visible appears until a scale is set.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Shapes;

namespace App.Holders
{
    public sealed class SelectionAdorner : Adorner
    {
        #region Constructor
        /// <summary>
        /// _chrome is the only visual child. _scaleX and _scaleY feed the ScaleTransform in
        /// GetDesiredTransform.
        /// </summary>
        private Rectangle _chrome;
        private Double _scaleX;
        private Double _scaleY;

        /// <summary>
        /// Construct a SelectionAdorner using the supplied brush to paint the visual element.
        /// </summary>
        /// 
        /// <param name="visualAdorned">
        /// The element being adorned (outlined).
        /// </param>
        /// <param name="size">
        /// The size of this Adorner.
        /// </param>
        /// <param name="brush">
        /// The brush used to paint the visual element
        /// </param>

        public SelectionAdorner(UIElement visualAdorned, Size size, Brush brush)
            : base(visualAdorned)
        {
            var visual = new Rectangle();
            visual.Fill = brush;
            visual.Width = size.Width;
            visual.Height = size.Height;
            // Hit testing is left on, so the rectangle takes mouse input over the adorned area.
            visual.IsHitTestVisible = true;
            _chrome = visual;
            // This registers the rectangle as a visual child. GetVisualChild and
            // VisualChildrenCount must report it for it to render.
            AddVisualChild(_chrome);
        }

        #endregion

        #region ProtectedOverrides

        /// <summary>GetDesiredTransform</summary>
        /// <param name="transform">GeneralTransform</param>
        /// <returns>GeneralTransform</returns>

        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            // The group applies its children in order, so the base adorner placement comes first
            // and the scale second. For example, 2 and 0.5 turn a 10 by 10 rectangle into 20 by 5.
            var result = new GeneralTransformGroup();
            result.Children.Add(base.GetDesiredTransform(transform));
            result.Children.Add(new ScaleTransform(_scaleX, _scaleY));
            return result;
        }

        /// <summary>MeasureOverride</summary>
        /// <param name="constraint">Size</param>
        /// <returns>Size</returns>

        protected override Size MeasureOverride(Size constraint)
        {
            // The desired size comes from the rectangle's fixed Width and Height given in the
            // constructor.
            _chrome.Measure(constraint);
            return _chrome.DesiredSize;
        }

        /// <summary>ArrangeOverride</summary>
        /// <param name="finalSize">Size</param>
        /// <returns>Size</returns>

        protected override Size ArrangeOverride(Size finalSize)
        {
            _chrome.Arrange(new Rect(finalSize));
            return finalSize;
        }

        /// <summary>GetVisualChild</summary>
        /// <param name="index">Int32</param>
        /// <returns>Visual</returns>

        protected override Visual GetVisualChild(Int32 index)
        {
            // The index is ignored; with a count of 1, only 0 is ever a valid request.
            return _chrome;
        }

        /// <summary>VisualChildrenCount</summary>
        /// <returns>Int32</returns>
        protected override Int32 VisualChildrenCount
        {
            get
            {
                return 1;
            }
        }

        #endregion
        /// <summary>
        /// Parent is an AdornerLayer only once the adorner has been added to one. Before that, this
        /// does nothing.
        /// </summary>
        private void Update()
        {
            var adornerLayer = this.Parent as AdornerLayer;
            if (adornerLayer != null)
                adornerLayer.Update(this.AdornedElement);
        }
        #region Properties




        public double ScaleX { get { return _scaleX; } set { _scaleX = value; Update(); } }

        /// <summary>
        /// Stores the first argument as the horizontal scale and the second as the vertical scale,
        /// then runs one update instead of the two that the setters would cause.
        /// </summary>
        public void SetSize(double size, double padding)
        {
            _scaleX = size;
            _scaleY = padding;
            Update();
        }

        public double ScaleY { get { return _scaleY; } set { _scaleY = value; Update(); } }

        #endregion


    }
}
