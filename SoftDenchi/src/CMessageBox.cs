using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Utilities {
    /// <summary>
    /// Puts registered captions on the buttons of the next message box, in the buttons' order.
    /// </summary>
    public class CMessageBox {
        public enum MessageBoxCtrlID {
            Button1,
            Button2
        }

        private static Dictionary<MessageBoxCtrlID, string> m_Edit = null;

        /// <summary>
        /// Must be called right before MessageBox.Show. The captions are applied once the box is
        /// open in its modal loop, then the registration is dropped.
        /// </summary>
        public static void SetEditMsgBox(Dictionary<MessageBoxCtrlID, string> edit) {
            if (m_Edit == null)
                Application.Idle += OnIdle;
            m_Edit = edit;
        }

        private static void OnIdle(object sender, EventArgs e) {
            int i = 0;
            string text;

            if (Application.OpenForms.Count == 0)
                return;
            Form box = Application.OpenForms[Application.OpenForms.Count - 1];
            foreach (Control c in box.Controls) {
                if (c is Button) {
                    if (m_Edit.TryGetValue((MessageBoxCtrlID)i, out text))
                        c.Text = text;
                    i++;
                }
            }
            Application.Idle -= OnIdle;
            m_Edit = null;
        }
    }
}
