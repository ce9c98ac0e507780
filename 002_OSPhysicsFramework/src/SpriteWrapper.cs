using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;


namespace OSPhysicsFramework {
    /// <summary>
    /// A sprite placed on a canvas that moves by its speed each update and can test bounding-box
    /// overlap with other sprites.
    /// </summary>
    public abstract class SpriteWrapper : UpdateableUIElement {
        // UserControl to represent a character, tile, etc.
        // The drawings are created within the XAML
        public UserControl _ucSpriteUC;
        protected Canvas _cnvParent;
        protected Point _location;
        protected Point _speed;
        protected Size _size;

        public Point location {
            get { return _location; }
            set { _location = value; }
        }

        public Point speed {
            get { return _speed; }
            set { _speed = value; }
        }

        /// <summary>
        /// Reads as zero width and height until the first Update has measured the control, so early
        /// collision checks see an empty box.
        /// </summary>
        public Size size {
            // Because the UserControl is an orthogonal rectangle, the size will be the width and height of the rectangle..
            get {
                if (_rendered) {
                    return _size;
                }
                else {
                    return new Size();
                }
            }
        }

        protected bool _rendered = false;

        /// <summary>
        /// CreateSpriteUC is a virtual call made here, so a derived override runs before the
        /// derived constructor body has set its own fields.
        /// </summary>
        public SpriteWrapper(Canvas cnvParent, Point initialLocation) {
            _cnvParent = cnvParent;

            // Create the actual UserControl based on the artwork
            _ucSpriteUC = CreateSpriteUC();
            _location = initialLocation;
            _speed = new Point(0, 0);
            // Add the UserControl to the canvas, and set its location..
            _cnvParent.Children.Add(_ucSpriteUC);
            _ucSpriteUC.SetValue(Canvas.LeftProperty, _location.X);
            _ucSpriteUC.SetValue(Canvas.TopProperty, _location.Y);

            isAlive = true;
        }

        public void CalculateNewPosition(TimeSpan elapsedTime) {
            // Speed is in pixels per second; at speed (120, -60) and 0.5 seconds elapsed the
            // sprite moves 60 right and 30 up.
            _location.X += _speed.X * elapsedTime.TotalSeconds;
            _location.Y += _speed.Y * elapsedTime.TotalSeconds;
        }

        public virtual void CalculateSize() {
            _size = new Size((double)_ucSpriteUC.GetValue(FrameworkElement.ActualWidthProperty), (double)_ucSpriteUC.GetValue(FrameworkElement.ActualHeightProperty));
        }

        public override void Update(TimeSpan elapsedTime) {
            if (!isAlive) {     // Don't bother updating things that are dead
                return;
            }

            // Size is measured once, on the first update, when the control has been laid out and
            // ActualWidth and ActualHeight are known.
            if (!_rendered) {
                CalculateSize();
                _rendered = true;
            }

            CalculateNewPosition(elapsedTime);

            _ucSpriteUC.SetValue(Canvas.LeftProperty, _location.X);
            _ucSpriteUC.SetValue(Canvas.TopProperty, _location.Y);
        }

        public void InvertXDirection() {
            _speed.X *= -1;
        }

        public void InvertYDirection() {
            _speed.Y *= -1;
        }

        public Rect UCBounds() {
            return new Rect(location, size);
        }

        public bool CollidesWith(SpriteWrapper spriteToCheck) {
            Rect thisRect = UCBounds();
            Rect otherRect = spriteToCheck.UCBounds();

            // Intersect leaves Rect.Empty when the boxes do not overlap, so any overlap, even
            // touching edges, counts as a collision.
            thisRect.Intersect(otherRect);
            return thisRect != Rect.Empty;
        }

        /// <summary>
        /// Paints the gradient of each shape in the sprite to a linear graident from the first color to the second.
        /// </summary>
        /// <param name="newColor1">The first color in the gradient.</param>
        /// <param name="newColor2">The second color in the gradient.</param>
        public void PaintGradient(Color newColor1, Color newColor2) {
            LinearGradientBrush newSpriteColors = new LinearGradientBrush();
            GradientStop grdStop1 = new GradientStop();
            grdStop1.Color = newColor1;
            grdStop1.Offset = 0;
            GradientStop grdStop2 = new GradientStop();
            grdStop2.Color = newColor2;
            grdStop2.Offset = 1;
            // Running (0,0) to (1,1) in the shape's own box makes the gradient diagonal, top-left
            // to bottom-right.
            newSpriteColors.StartPoint = new Point(0, 0);
            newSpriteColors.EndPoint = new Point(1, 1);
            newSpriteColors.GradientStops.Add(grdStop1);
            newSpriteColors.GradientStops.Add(grdStop2);

            // Expects the sprite's XAML to name a Canvas LayoutRoot; only its direct Path children
            // are recolored, sharing one brush.
            Canvas cnvLayoutRoot = _ucSpriteUC.FindName("LayoutRoot") as Canvas;

            // Loop through, applying the color to each Path in the LayoutRoot.
            for (int i = 0; i < cnvLayoutRoot.Children.Count; ++i) {
                if (cnvLayoutRoot.Children[i] is Path) {
                    Path pathToColor = cnvLayoutRoot.Children[i] as Path;
                    pathToColor.Fill = newSpriteColors;
                }
            }
        }

        public abstract UserControl CreateSpriteUC();
    }
}
