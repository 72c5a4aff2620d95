/*
 * Lets a control take mouse-wheel events that another control passes up to it.
 */
using System.Windows.Forms;

namespace TaltaRix.Chart.Interface
{
    public interface IMouseable
    {
        void doMouseWheel(MouseEventArgs e);
    }
}
