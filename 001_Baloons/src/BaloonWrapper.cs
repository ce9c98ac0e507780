using System;
using System.Windows;
using System.Windows.Controls;
using OSPhysicsFramework;

namespace Baloons
{
    /// <summary>
    /// Base for all balloon sprites. It keeps them bouncing vertically between a top limit of 50
    /// and a bottom limit of 480.
    /// </summary>
    public abstract class BaloonWrapper : SpriteWrapper
    {
        public BaloonWrapper(Canvas cnvParent, Point initialLocation) : base(cnvParent, initialLocation) { }

        /// <summary>
        /// Metoda proverqwa dviju6iq bol ili kauradas koito mu vzimat podobni qvleniq
        /// </summary>
        private void CheckDirection()
        {
            // Above y = 50 the balloon turns back down.
            if (location.Y < 50)
            {
                InvertYDirection();
            }

            // The bottom limit subtracts the balloon's height, so its lower edge, not its top,
            // stays at or above 480. For example, a height of 60 gives a limit of 420.
            if (location.Y > 480 - _size.Height)
            {
                InvertYDirection();
            }
        }

        /// <summary>
        /// Nasledniq se update metodata ot bazoviq klas, s tova che da proverqwa posokata na promiana
        /// </summary>
        /// <param name="elapsedTime"></param>
        public override void Update(TimeSpan elapsedTime)
        {
            // The direction is checked before the base update, so a balloon past a limit already
            // moves back in this same step.
            CheckDirection();
            base.Update(elapsedTime);
        }
    }
}
