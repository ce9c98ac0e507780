/*
 * Builds a blue balloon sprite at a random size. The constructor picks one scale for both axes,
 * and CalculateSize multiplies the control's actual size by it, so the base class's height-based
 * bounce check uses the scaled size.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace Baloons
{
    public class BlueBaloonWrapper : BaloonWrapper
    {
        private static Random rand = new Random();
        private double baloonScaleX;
        private double baloonScaleY;

        public BlueBaloonWrapper(Canvas cnvParent, Point initialLocation) : base(cnvParent, initialLocation)
         {
             // Next excludes its upper bound, so scale is 3 to 7 and the factor is 0.3 to 0.7.
             var scale = rand.Next(3, 8);
             baloonScaleX = ((BlueBaloon)_ucSpriteUC).scaleSprite.ScaleX = scale / 10.0;
             baloonScaleY = ((BlueBaloon)_ucSpriteUC).scaleSprite.ScaleY = scale / 10.0;
        }

        public override void CalculateSize()
        {
            _size = new Size((double)_ucSpriteUC.GetValue(FrameworkElement.ActualWidthProperty) * baloonScaleX,
                (double)_ucSpriteUC.GetValue(FrameworkElement.ActualHeightProperty) * baloonScaleY);
        }  

        public override UserControl CreateSpriteUC()
        {
            return new BlueBaloon();
        }
    }
}
