/*
 * Wraps a control in a tool window centred on its owner and returns it unshown, so the caller
 * chooses Show or ShowDialog.
 */
using System.Windows.Controls;
using System.Windows;

namespace Founder.Year_2018_Rep.Configuration
{
    public class PopupHelper
    {
        public static Window PopDialog(Window owner, Control control, double width = double.NaN, double heigth = double.NaN)
        {
            Window win = new Window();
            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            win.WindowState = WindowState.Normal;
            win.WindowStyle = WindowStyle.ToolWindow;
            win.Owner = owner;

            win.Content = control;

            // NaN, the default, leaves that dimension at the window's own default.
            if (!double.IsNaN(width))
            {
                win.Width = width;
            }
            if (!double.IsNaN(heigth))
            {
                win.Height = heigth;
            }
            return win;
        }
    }
}
