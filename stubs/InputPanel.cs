// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the Windows Mobile soft keyboard. A desktop has
// a real keyboard, so this only keeps the state that Login and LocationFinder set.
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        public InputPanel(IContainer container)
        {
            container.Add(this);
        }

        public bool Enabled { get; set; }
    }
}
