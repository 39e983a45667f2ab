using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using AxUCXLib;
using SoftDenchi;
using Xunit;

// The tests show message boxes, which share one message loop and CMessageBox's registration.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
    /// <summary>
    /// Answers message boxes as a user would: records each box as { title, text, captions... }
    /// and clicks the button with the next caption given.
    /// </summary>
    sealed class UserAnswers : IDisposable {
        public readonly List<string[]> Boxes = new List<string[]>();
        private readonly Queue<string> m_Clicks;
        private Form m_Seen;

        public UserAnswers(params string[] clicks) {
            m_Clicks = new Queue<string>(clicks);
            Application.Idle += OnIdle;
        }

        private void OnIdle(object sender, EventArgs e) {
            if (Application.OpenForms.Count == 0 || Application.OpenForms[Application.OpenForms.Count - 1] == m_Seen)
                return;
            Form box = m_Seen = Application.OpenForms[Application.OpenForms.Count - 1];
            // Clicked after this idle round, once CMessageBox has put its captions on.
            box.BeginInvoke((MethodInvoker)delegate {
                List<Button> buttons = box.Controls.OfType<Button>().ToList();
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                Boxes.Add(new[] { box.Text, text }.Concat(buttons.Select(b => b.Text)).ToArray());
                Button pick = buttons.Find(b => m_Clicks.Count > 0 && b.Text == m_Clicks.Peek());
                if (pick == null) {
                    box.Close();
                } else {
                    m_Clicks.Dequeue();
                    pick.PerformClick();
                }
            });
        }

        public void Dispose() {
            Application.Idle -= OnIdle;
        }

        public static string R(string name) {
            return new ResourceManager("SoftDenchi.Properties.Resource", typeof(SoftDenchiManager).Assembly).GetString(name);
        }

        /// <summary>A manager on a new AxUCX, initialised for an SDK id of its own.</summary>
        public static SoftDenchiManager Start(string sdkId) {
            SoftDenchiManager manager = new SoftDenchiManager(new AxUCX());
            manager.AppName = "Test App";
            manager.SdkId = sdkId;
            manager.WebUrl = "http://localhost/buy";
            Assert.True(manager.Initialize());
            return manager;
        }
    }
}
