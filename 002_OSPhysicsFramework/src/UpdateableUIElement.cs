using System;
using System.Windows.Controls;

namespace OSPhysicsFramework {
    // Base abstract class for things that should be updated with time..
    public abstract class UpdateableUIElement {
        // Tracks whether the game object is alive, i.e. still part of the game.
        bool _isAlive;
        // Abstract method, so that all children will need to implement an appropriate method.
        public abstract void Update(TimeSpan elapsedTime);
        /// <summary>
        /// Set true by the SpriteWrapper constructor; once false, SpriteWrapper.Update returns at
        /// once and the sprite stops moving.
        /// </summary>
        public bool isAlive {
            get { return _isAlive; }
            set { _isAlive = value; }
        }
    }
}
