/*
 * Game screen control that starts StartGameAnimation once InitializeComponent has loaded its
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Baloons
{
    public partial class PlayGameUC : UserControl
    {
        public PlayGameUC()
        {
            InitializeComponent();

            StartGameAnimation.Begin();
        }
    }
}
