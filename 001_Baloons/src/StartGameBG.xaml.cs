/*
 * Start-game background control whose constructor only loads its XAML content.
 */
using System.Windows.Controls;

namespace Baloons
{
    public partial class StartGameBG : UserControl
    {
        public StartGameBG()
        {
            InitializeComponent();
        }
    }
}
