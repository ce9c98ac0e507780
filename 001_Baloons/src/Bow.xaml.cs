/*
 * Bow user control whose constructor only loads its XAML-declared content.
 */
using System.Windows.Controls;

namespace Baloons
{
    public partial class Bow : UserControl
    {
        public Bow()
        {
            InitializeComponent();
        }
    }
}
