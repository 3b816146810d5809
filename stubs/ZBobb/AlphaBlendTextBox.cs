// Stand-in replacement for ZBobb.AlphaBlendTextBox (not the real control), written for this project: a plain TextBox.
using System.Windows.Forms;

namespace ZBobb
{
    public class AlphaBlendTextBox : TextBox
    {
        // Kept only; the background is drawn as a normal TextBox's.
        public int BackAlpha { get; set; }
    }
}
