/*
 * Builds a violet balloon sprite at a random size from 0.3 to 0.7, applied equally to both axes.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace Baloons
{
    public class VioletBaloonWrapper : BaloonWrapper
    {
        private static Random rand = new Random();
        private double baloonScaleX;
        private double baloonScaleY;

        public VioletBaloonWrapper(Canvas cnvParent, Point initialLocation) : base(cnvParent, initialLocation)
        {
            var scale = rand.Next(3, 8);
            // The cast assumes _ucSpriteUC holds the VioletBaloon that CreateSpriteUC returns; the
            // stored factor is reused by CalculateSize.
            baloonScaleX = ((VioletBaloon)_ucSpriteUC).scaleSprite.ScaleX = scale / 10.0;
            baloonScaleY = ((VioletBaloon)_ucSpriteUC).scaleSprite.ScaleY = scale / 10.0;
        }

        public override void CalculateSize()
        {
            _size = new Size((double)_ucSpriteUC.GetValue(FrameworkElement.ActualWidthProperty) * baloonScaleX,
                (double)_ucSpriteUC.GetValue(FrameworkElement.ActualHeightProperty) * baloonScaleY);
        }

        public override UserControl CreateSpriteUC()
        {
            return new VioletBaloon();
        }
    }
}
