/*
 * Runs a side-scrolling shooting game: the player moves a bow up and down with the mouse and fires
 * arrows rightward at balloons drifting in from the right edge. StartGame shows the play area and
 * attaches the mouse, keyboard, per-frame rendering and one-second spawn timer handlers, and
 * further spawn timers join at fixed seconds. RenderFrame moves every arrow and balloon, removes
 * colliding pairs and ends the round when a balloon reaches the left edge or an arrow passes the
 * right edge. EndGame stops the timers, detaches the handlers it can, clears all sprites and shows
 * the game-over screen, whose buttons lead back to StartGame or the main menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Baloons.Code;

namespace Baloons
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Fires once per second during a game: each tick spawns a balloon and advances tickCount,
        /// which schedules the four extra spawn timers.
        /// </summary>
        private DispatcherTimer _gameTimer = new DispatcherTimer();
        private DispatcherTimer firstLevelTimer = new DispatcherTimer();
        private DispatcherTimer secondLevelTimer = new DispatcherTimer();
        private DispatcherTimer thirdLevelTimer = new DispatcherTimer();
        private DispatcherTimer fourthLevelTimer = new DispatcherTimer();
        /// <summary>
        /// Set by the bounds checks; RenderFrame and the extra spawn timers do nothing once it is
        /// true.
        /// </summary>
        private bool isGameOver;
        private DateTime _startGameTime;
        /// <summary>
        /// Seconds elapsed in the current round, counted by _gameTimer_Tick and reset to zero in
        /// EndGame so the next round restarts the level schedule.
        /// </summary>
        int tickCount = 0;
        private Point _upperLeftCorner = new Point(0, 0);
        /// <summary>
        /// Play-area limits set in StartGame; balloons are lost left of the upper-left X and arrows
        /// right of the bottom-right X.
        /// </summary>
        private Point _bottomRightCorner = new Point(0, 0);
        /// <summary>
        /// Time of the previous rendered frame, used to compute how far sprites move in the next
        /// one.
        /// </summary>
        private DateTime _LastTick;
        /// <summary>
        /// Last pointer position, already clamped to 390, shared by the bow placement and the arrow
        /// launch height.
        /// </summary>
        private Point _mouseLocation;
        private List<ArrowWrapper> _arrows;
        private List<BaloonWrapper> _baloons;
        // One shared generator: clock-seeded ones made in the same tick repeat their values.
        private Random _random = new Random();

        #region constructor, eventhandlers
        public MainPage()
        {
            InitializeComponent();
            // The clip is stopped when it ends so the next Play() in CheckCollisions starts it
            // from the beginning rather than from its end position.
            BaloonExplosion.MediaEnded += new RoutedEventHandler(baloonsExplosion_MediaEnded);
            _arrows = new List<ArrowWrapper>();
            _baloons = new List<BaloonWrapper>();
            // Starts the bow at the same lowest Top value that Bow_MouseMove clamps to.
            Bow.SetValue(Canvas.TopProperty, 390d);
            Bow.Visibility = Visibility.Collapsed;            
            gameOverScreen.MainMenuTextBlockUC.MouseLeftButtonDown += new MouseButtonEventHandler(MainMenuTextBlockUC_MouseLeftButtonDown);
            gameOverScreen.PlayAgainTextBlock.MouseLeftButtonDown += new MouseButtonEventHandler(PlayAgainTextBlock_MouseLeftButtonDown);
        }

        private void baloonsExplosion_MediaEnded(object sender, RoutedEventArgs e)
        {
            BaloonExplosion.Stop();
        }

        //PlayAgain Click Eventhandler
        private void PlayAgainTextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            StartGame();
        }

        //Main Menu Click EventHandler
        private void MainMenuTextBlockUC_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ShowMainMenu();
        }

        private void PlayGameUC_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            StartGame();
        }

        private void Bow_MouseMove(object sender, MouseEventArgs e)
        {
            _mouseLocation = e.GetPosition(LayoutRoot);
            // Caps the bow at Top 390 so it stays on the lower part of the canvas however far down
            // the pointer moves.
            if (_mouseLocation.Y > 390)
            {
                _mouseLocation.Y = 390;
            }
            Bow.SetValue(Canvas.TopProperty, _mouseLocation.Y);
        }
        #endregion

        #region Game procedures

        private void StartGame()
        {
            _startGameTime = DateTime.Now;
            isGameOver = false;
            _gameTimer.Interval = new TimeSpan(0, 0, 0, 1);
            // EndGame detaches this and the other handlers attached here, so replaying from the
            // game-over screen does not attach them twice.
            _gameTimer.Tick += new EventHandler(_gameTimer_Tick);
            _gameTimer.Start();
            _upperLeftCorner = new Point(0, 0);
            // For an 800 by 600 LayoutRoot this gives (768, 589); only the X value is read, by
            // CheckArrowsBounds.
            _bottomRightCorner = new Point(this.LayoutRoot.ActualWidth - 32, this.LayoutRoot.ActualHeight - 11);
            // The system cursor is hidden because the bow itself follows the pointer.
            this.Cursor = Cursors.None;
            Bow.Visibility = Visibility.Visible;
            StartGameBG.Visibility = Visibility.Collapsed;
            MouseMove += new MouseEventHandler(Bow_MouseMove);
            CompositionTarget.Rendering += new EventHandler(RenderFrame);
            LayoutRoot.MouseLeftButtonDown += new MouseButtonEventHandler(Shoot);
            KeyUp += new KeyEventHandler(MainPage_KeyUp);
            PlayGameUC.Visibility = Visibility.Collapsed;
            gameOverScreen.Visibility = Visibility.Collapsed;
            ScoreTextBlock.Visibility = Visibility.Visible;
        }

        private void _gameTimer_Tick(object sender, EventArgs e)
        {
            tickCount++;
            // Spawns at the canvas's right edge with a random Y from 55 to 379, even after the
            // round ends, since the game-over check below only guards the schedule.
            CreateBaloon(LayoutRoot, new Point(LayoutRoot.Width, _random.Next(55, 380)));         
            if (!this.isGameOver){
                // After 30 seconds five spawners run: 1 per second here, 1/3 each from the first
                // two level timers and 1/2 each from the last two, about 2.67 balloons per second.
                if (tickCount == 8) //8sec
                {
                    AddFirstLevelTimer();
                }
                if (tickCount == 15) //15sec
                {
                    AddSecondLevelTimer();
                }
                if (tickCount == 22) //22sec
                {
                    AddThirdLevelTimer();
                }
                if (tickCount == 30) //30sec
                {
                    AddFourthLevelTimer();
                }
            }
        }

        private void AddFirstLevelTimer()
        {
            firstLevelTimer.Interval = new TimeSpan(0, 0, 0, 3);
            firstLevelTimer.Tick += new EventHandler(firstLevelTimer_Tick);
            firstLevelTimer.Start();
        }
        private void firstLevelTimer_Tick(object sender, EventArgs e)
        {
            // Stops this timer itself if the round has ended; EndGame also stops it, so either
            // path halts spawning.
            if (isGameOver)
            {
                firstLevelTimer.Stop();
                firstLevelTimer.Tick -= new EventHandler(SecondLevelTimer_Tick);
                return;
            }
            CreateBaloon(LayoutRoot, new Point(LayoutRoot.Width, _random.Next(55, 380)));
        }

        private void AddSecondLevelTimer()
        {
            secondLevelTimer.Interval = new TimeSpan(0, 0, 0, 3);
            secondLevelTimer.Tick += new EventHandler(SecondLevelTimer_Tick);
            secondLevelTimer.Start();
        }
        private void SecondLevelTimer_Tick(object sender, EventArgs e)
        {
            if (isGameOver)
            {
                secondLevelTimer.Stop();
                secondLevelTimer.Tick -= new EventHandler(SecondLevelTimer_Tick);
                return;
            }

            // Same spawning as the first level but with a higher minimum Y, 75 instead of 55.
            CreateBaloon(LayoutRoot, new Point(LayoutRoot.Width, _random.Next(75, 380)));
        }

        private void AddThirdLevelTimer()
        {
            thirdLevelTimer.Interval = new TimeSpan(0, 0, 0, 2);
            thirdLevelTimer.Tick += new EventHandler(ThirdLevelTimer_Tick);
            thirdLevelTimer.Start();
        }
        private void ThirdLevelTimer_Tick(object sender, EventArgs e)
        {
            if (isGameOver)
            {
                thirdLevelTimer.Stop();
                thirdLevelTimer.Tick -= new EventHandler(ThirdLevelTimer_Tick);
                return;
            }
            CreateBaloon(LayoutRoot, new Point(LayoutRoot.Width, _random.Next(65, 380)));            
        }
        
        private void AddFourthLevelTimer()
        {
            fourthLevelTimer.Interval = new TimeSpan(0, 0, 0, 2);
            fourthLevelTimer.Tick += new EventHandler(FourthLevelTimer_Tick);
            fourthLevelTimer.Start();
        }
        private void FourthLevelTimer_Tick(object sender, EventArgs e)
        {
            if (isGameOver)
            {
                fourthLevelTimer.Stop();
                fourthLevelTimer.Tick -= new EventHandler(FourthLevelTimer_Tick);
                return;
            }
            CreateBaloon(LayoutRoot, new Point(LayoutRoot.Width, _random.Next(75, 380)));            
        }

        private void MainPage_KeyUp(Object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                // Same launch as Shoot: the arrow starts 5 pixels from the left, 39 pixels below
                // the bow's Top, so it leaves from the bow rather than its upper corner.
                ArrowWrapper arrow = new ArrowWrapper(this.LayoutRoot, new Point(5, _mouseLocation.Y + 39));
                arrow.speed = new Point(350, 0);
                _arrows.Add(arrow);
            }
        }

        private void CreateBaloon(Canvas cnvParent, Point initialLocation)
        {
            BaloonWrapper baloon;
            // Each balloon gets an X speed from -199 to -100, so CheckBaloonsBounds expects it to
            // drift left, and a Y speed from -80 to 79.
            switch (_random.Next(3))
            {                
                case 0:
                    baloon = new BlueBaloonWrapper(cnvParent, initialLocation);
                    baloon.speed = new Point(-_random.Next(100, 200), _random.Next(-80, 80));
                    break;
                case 1:
                    baloon = new GreenBaloonWrapper(cnvParent, initialLocation);
                    baloon.speed = new Point(-_random.Next(100, 200), _random.Next(-80, 80));
                    break;
                case 2:
                    baloon = new GoldBaloonWrapper(cnvParent, initialLocation);
                    baloon.speed = new Point(-_random.Next(100, 200), _random.Next(-80, 80));
                    break;
                case 3:
                    baloon = new VioletBaloonWrapper(cnvParent, initialLocation);
                    baloon.speed = new Point(-_random.Next(100, 200), _random.Next(-80, 80));
                    break;
                default:
                    baloon = new GreenBaloonWrapper(cnvParent, initialLocation);
                    baloon.speed = new Point(-_random.Next(100, 200), _random.Next(-80, 80));
                    break;
            }
            this._baloons.Add(baloon);
        }

        private void Shoot(object sender, MouseButtonEventArgs e)
        {
            // The arrow gets a horizontal speed of 350 with no vertical component, so it flies in
            // a straight line at the launch height.
            ArrowWrapper arrow = new ArrowWrapper(this.LayoutRoot, new Point(5, _mouseLocation.Y + 39));
            arrow.speed = new Point(350, 0);
            _arrows.Add(arrow);
        }

        private void CheckCollisions()
        {
            // Compares every arrow with every balloon; a hit removes both the sprite from the
            // canvas and the wrapper from its list, and plays the explosion clip.
            for (int i = 0; i < _arrows.Count; i++)
            {
                for (int j = 0; j < _baloons.Count; j++)
                {
                    if (_arrows[i].CollidesWith(_baloons[j]))
                    {
                        this.BaloonExplosion.Play();
                        this.LayoutRoot.Children.Remove(_baloons[j]._ucSpriteUC);
                        this._baloons.Remove(_baloons[j]);
                        this.LayoutRoot.Children.Remove(_arrows[i]._ucSpriteUC);
                        this._arrows.Remove(_arrows[i]);                        
                        break;// after removing collided arrow we should break from the inner loop to than continue with the rest of elements
                    }
                }
            }
        }
        private void CheckArrowsBounds()
        {
            for (int i = 0; i < _arrows.Count; i++)
            {
                // An arrow that passes the right limit without hitting anything ends the round.
                if (_arrows[i].location.X > _bottomRightCorner.X)
                {
                    this.LayoutRoot.Children.Remove(_arrows[i]._ucSpriteUC);
                    this._arrows.Remove(_arrows[i]);
                    isGameOver = true;
                    EndGame();
                    break;
                }
            }
        }

        private void CheckBaloonsBounds()
        {
            for (int j = 0; j < _baloons.Count; j++)
            {
                // A balloon that drifts past the left edge ends the round; break is needed because
                // EndGame has just cleared the list.
                if (_baloons[j].location.X < _upperLeftCorner.X)
                {
                    this.LayoutRoot.Children.Remove(_baloons[j]._ucSpriteUC);
                    this._baloons.Remove(_baloons[j]);
                    isGameOver = true;
                    EndGame();
                    break;
                }
            }
        }
        
        private void RenderFrame(object sender, EventArgs e)
        {
            if (!this.isGameOver)
            {
                // Elapsed time since the previous frame, so movement speed does not depend on the
                // frame rate.
                TimeSpan diff = DateTime.Now - _LastTick;
                for (int i = 0; i < _arrows.Count; i++)
                {
                    _arrows[i].Update(diff);
                }
                for (int j = 0; j < _baloons.Count; j++)
                {
                    _baloons[j].Update(diff);
                }
                // Collisions are resolved before the bounds checks, so a balloon hit on the same
                // frame it reaches an edge is removed instead of ending the round.
                CheckCollisions();
                CheckBaloonsBounds();
                CheckArrowsBounds();

                _LastTick = DateTime.Now;
                TimeSpan passedGameTime = DateTime.Now - _startGameTime;
                // Shows minutes, seconds and milliseconds; 1 minute 5 seconds 42 ms becomes
                // "01:05:42".
                String gameTimeString = String.Format("{0:00}:{1:00}:{2:0}", passedGameTime.Minutes, passedGameTime.Seconds, passedGameTime.Milliseconds);
                ScoreTextBlock.Text = gameTimeString;
            }
        }

        private void EndGame()
        {
            _gameTimer.Stop();
            _gameTimer.Tick -= new EventHandler(_gameTimer_Tick);
            firstLevelTimer.Stop();
            firstLevelTimer.Tick -= new EventHandler(firstLevelTimer_Tick);
            secondLevelTimer.Stop();
            secondLevelTimer.Tick -= new EventHandler(SecondLevelTimer_Tick);
            thirdLevelTimer.Stop();
            thirdLevelTimer.Tick -= new EventHandler(ThirdLevelTimer_Tick);
            fourthLevelTimer.Stop();
            fourthLevelTimer.Tick -= new EventHandler(FourthLevelTimer_Tick);
            tickCount = 0;
            this.Cursor = Cursors.Arrow;
            Bow.Visibility = Visibility.Collapsed;
            // Sprites must be removed from LayoutRoot before the lists are cleared, or they would
            // stay drawn on the canvas with nothing left to reference them.
            for (int i = 0; i < _baloons.Count; i++)
            {
                this.LayoutRoot.Children.Remove(_baloons[i]._ucSpriteUC);
            }
            this._baloons.Clear();
            for (int i = 0; i < _arrows.Count; i++)
            {
                this.LayoutRoot.Children.Remove(_arrows[i]._ucSpriteUC);
            }
            this._arrows.Clear();
            // Detaching RenderFrame stops all movement; the handlers attached in StartGame are
            // detached here so a later StartGame can reattach them once.
            CompositionTarget.Rendering -= new EventHandler(RenderFrame);
            LayoutRoot.MouseLeftButtonDown -= new MouseButtonEventHandler(Shoot);
            MouseMove -= new MouseEventHandler(Bow_MouseMove);
            KeyUp -= new KeyEventHandler(MainPage_KeyUp);            
            ShowGameOverMenu();
        }

        #endregion

        #region visibility management

        private void ShowMainMenu()
        {
            PlayGameUC.Visibility = Visibility.Visible;
            StartGameBG.Visibility = Visibility.Visible;
            gameOverScreen.Visibility = Visibility.Collapsed;
            ScoreTextBlock.Visibility = Visibility.Collapsed;
        }

        private void ShowGameOverMenu()
        {
            gameOverScreen.Visibility = Visibility.Visible;
            // The elapsed-time text from the last frame becomes the final score, since survival
            // time is what the round measures.
            gameOverScreen.ScoreTextBlockUC.Text = ScoreTextBlock.Text;
            Canvas.SetLeft(gameOverScreen, 150);
            Canvas.SetTop(gameOverScreen, 100);
            gameOverScreen.IsHitTestVisible = true;
            ScoreTextBlock.Visibility = Visibility.Collapsed;
        }

        #endregion
    }
}
