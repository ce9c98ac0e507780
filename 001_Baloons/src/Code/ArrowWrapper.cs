/*
 * Wraps a new Arrow control as a sprite at the given canvas point; the public isCheckCollisions
 * flag starts true on every new arrow.
 */
using System.Windows;
using System.Windows.Controls;
using OSPhysicsFramework;

namespace Baloons.Code
{
    /// <summary>
    /// The wapper of arrow.
    /// </summary>
    public class ArrowWrapper : SpriteWrapper
    {
        public bool isCheckCollisions;

        public override UserControl CreateSpriteUC()
        {
             return new Arrow();
        }

        public ArrowWrapper(Canvas cnvParent, Point initialLocation) : base(cnvParent, initialLocation)
        {
            isCheckCollisions = true;
        }
	
    }
}
