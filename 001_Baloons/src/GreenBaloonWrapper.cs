/*
 * Builds a green balloon sprite at a random size, stored in fields so CalculateSize can scale the
 * control's actual width and height.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace Baloons
{
    public class GreenBaloonWrapper : BaloonWrapper
    {
        private static Random rand = new Random();
        private double baloonScaleX;
        private double baloonScaleY;

        public GreenBaloonWrapper(Canvas cnvParent, Point initialLocation) : base(cnvParent, initialLocation)
        {
            // The upper bound here is 7, not 8, so green balloons get 3 to 6, meaning a factor of
            // 0.3 to 0.6, and can never reach 0.7.
            var scale = rand.Next(3, 7);
            baloonScaleX = ((GreenBaloon)_ucSpriteUC).scaleSprite.ScaleX = scale / 10.0;
            baloonScaleY = ((GreenBaloon)_ucSpriteUC).scaleSprite.ScaleY = scale / 10.0;
        }

        public override void CalculateSize()
        {
            _size = new Size((double)_ucSpriteUC.GetValue(FrameworkElement.ActualWidthProperty) * baloonScaleX,
                (double)_ucSpriteUC.GetValue(FrameworkElement.ActualHeightProperty) * baloonScaleY);
        }

        public override UserControl CreateSpriteUC()
        {
            return new GreenBaloon();
        }
    }
}
