// Stand-in for the outside library's GenericGUI.Shower: shows errors in a message box.
using System;
using System.Windows.Forms;

namespace GenericGUI
{
    public class Shower
    {
        private readonly IWin32Window m_owner;

        public Shower(IWin32Window owner)
        {
            m_owner = owner;
        }

        /// <summary>
        /// Shows the exception's message in an error box over the owner.
        /// </summary>
        public virtual void PopupErrorMessageBox(Exception ex)
        {
            MessageBox.Show(m_owner, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
