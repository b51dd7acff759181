/*
 * Wraps three MessageBox.Show overloads and passes owner, text, caption, buttons and icon through
 * unchanged, returning the button the user chose as a DialogResult.
 */
using System.Windows.Forms;

namespace TorsaZa
{
    /// <summary>
    /// The program's message box calls; each hands on to MessageBox.Show.
    /// </summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(owner, text, caption, buttons);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        /// <summary>
        /// This overload takes no owner window.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
