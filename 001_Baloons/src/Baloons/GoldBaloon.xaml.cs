/*
 * Gold balloon user control; its constructor only loads the XAML content.
 */
using System.Windows.Controls;

namespace Baloons
{
    public partial class GoldBaloon : UserControl
    {
        public GoldBaloon()
        {
            InitializeComponent();
        }
    }
}
