/*
 * Decides whether the product is paid for, or still usable on trial, by reading remaining rest
 * values from an AxUCX control, and shows dialogs to enter a number or buy. Configuration
 * properties are set first; Initialize passes AppName, SdkId, Verify and SubKey to Initialize20,
 * the query methods read rests by SdkId, and Terminate releases the control. Rests become days by
 * dividing by ONEDAY_VALUE, and a normal rest of INFINITY_VALUE means charged. CheckSoftDenchiRest
 * and GetSoftDenchiStateString combine these into a run decision and a status text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AxUCXLib;
using Utilities;

namespace SoftDenchi {
    public class SoftDenchiManager {
        /// <summary>
        /// Divisor that turns a rest value into days, rounded up: a rest of 100000 gives 100000 /
        /// 86401 ≈ 1.16, so 2 days.
        /// </summary>
        private const int ONEDAY_VALUE = 86401;
        /// <summary>
        /// A normal rest exactly equal to this counts as charged; any other value, however large,
        /// does not.
        /// </summary>
        private const int INFINITY_VALUE = 100000001;

        /// <summary>
        /// Must be set before Initialize or any query outside DebugMode; Terminate sets it back to
        /// null.
        /// </summary>
        private AxUCX m_AxUCXCtrl = null;
        private string m_AppName = "";
        private string m_SdkId = "";
        private string m_WebUrl = "";
        private int m_Verify = 0;
        private int m_SubKey = 0;
        private bool m_UseTrial = true;
        /// <summary>
        /// When true, Initialize and IsChargedSoftDenchi return true and QueryTrialRest returns
        /// ONEDAY_VALUE without calling the control.
        /// </summary>
        private bool m_DebugMode = false;

        /// <summary>
        /// Called only from ShowInputDenchiNoDialog, with two empty strings; its result is not
        /// used.
        /// </summary>
        [DllImport("UCOpgDlg.dll", EntryPoint = "UC_Mode3Charge")]
        private static extern int UC_Mode3Charge(string szReg, string szPub);

        public AxUCX AxUCXCtrl {
            get { return m_AxUCXCtrl; }
            set { m_AxUCXCtrl = value; }
        }

        public string AppName {
            get { return m_AppName; }
            set { m_AppName = value; }
        }

        public string SdkId {
            get { return m_SdkId; }
            set { m_SdkId = value; }
        }

        public int Verify {
            get { return m_Verify; }
            set { m_Verify = value; }
        }

        public int SubKey {
            get { return m_SubKey; }
            set { m_SubKey = value; }
        }

        public string WebUrl {
            get { return m_WebUrl; }
            set { m_WebUrl = value; }
        }

        public bool UseTrial {
            get { return m_UseTrial; }
            set { m_UseTrial = value; }
        }

        public bool DebugMode {
            get { return m_DebugMode; }
            set { m_DebugMode = value; }
        }

        public SoftDenchiManager() {
        }

        public SoftDenchiManager(AxUCX value) {
            m_AxUCXCtrl = value;
        }

        public bool Initialize() {
            int nRet;
            if (m_DebugMode)
                return true;

            nRet = m_AxUCXCtrl.Initialize20(m_AppName, m_SdkId, m_Verify, m_SubKey);
            if (nRet != 0) {
                MessageBox.Show(string.Format(Properties.Resource.SoftDenchiInitializeErrorUsage, nRet), m_AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            return (nRet == 0);
        }

        public void Terminate() {
            if (m_AxUCXCtrl != null) {
                m_AxUCXCtrl.Terminate();
                // Clearing the field makes a second call do nothing.
                m_AxUCXCtrl = null;
            }
        }

        public bool IsChargedSoftDenchi() {
            if (m_DebugMode)
                return true;
            return (QueryNormalRest() == INFINITY_VALUE);
        }

        public bool IsTrial() {
            // Trial means not charged with some trial rest left; normal rest does not count here.
            return (!IsChargedSoftDenchi() && QueryTrialRest() > 0);
        }

        public int QueryNormalRest() {
            return m_AxUCXCtrl.QueryNormalRestBySdkID(m_SdkId);
        }

        public int QueryNormalDay() {
            return (int)Math.Ceiling((double)QueryNormalRest() / (double)SoftDenchiManager.ONEDAY_VALUE);
        }

        public int QueryTrialRest() {
            if (m_DebugMode)
                return SoftDenchiManager.ONEDAY_VALUE;
            return m_AxUCXCtrl.QueryTrialRestBySdkID(m_SdkId, 0);
        }

        public int QueryTrialDay() {
            return (int)Math.Ceiling((double)QueryTrialRest() / (double)SoftDenchiManager.ONEDAY_VALUE);
        }

        public int ShowInputDenchiNoDialog() {
            // Runs the native input step, then reads the normal rest again so the caller sees any
            // change.
            UC_Mode3Charge("", "");
            return QueryNormalRest();
        }

        /// <summary>
        /// Returns true when the program may continue and false when it should stop. Charged
        /// products pass at once; otherwise the optional input dialog runs, then a buy dialog
        /// chosen by UseTrial and the combined rest, where OK opens WebUrl and returns false.
        /// </summary>
        public bool CheckSoftDenchiRest(bool showInputDlg, bool showTrialDlg) {
            int trialRest, nTotalDay;
            string s;
            Dictionary<CMessageBox.MessageBoxCtrlID, string> edit;

            if (!IsChargedSoftDenchi()) {
                // Computed before the input dialog, so a number entered there that does not make
                // the product charged is not seen until the query after the buy dialog.
                trialRest = QueryTrialRest() + QueryNormalRest();
                // Days are rounded up per kind before adding: trial rest 1 and normal rest 1 give
                // 1 + 1 = 2 days.
                nTotalDay = QueryTrialDay() + QueryNormalDay();

                edit = new Dictionary<CMessageBox.MessageBoxCtrlID, string>();
                if (showInputDlg) {
                    edit.Add(CMessageBox.MessageBoxCtrlID.Button1, Properties.Resource.SoftDenchiInputTitle);
                    s = Properties.Resource.SoftDenchiInputUsage;
                    if (ShowEditDlg(s, m_AppName, edit, MessageBoxButtons.OKCancel) == DialogResult.OK) {
                        ShowInputDenchiNoDialog();

                        // 入力ダイアログを検証後に、再度課金されているかどうか検証して返却する
                        if (IsChargedSoftDenchi())
                            return true;
                    }
                }

                // Cleared so the Button1 and Button2 keys can be added again; Dictionary.Add
                // throws on a duplicate key.
                edit.Clear();
                edit.Add(CMessageBox.MessageBoxCtrlID.Button1, Properties.Resource.SoftDenchiBuyButton);
                if (m_UseTrial) {
                    // A combined rest of zero or less means all time is used up; otherwise, with
                    // showTrialDlg false, the method returns true without the buy dialog.
                    if (trialRest <= 0) {
                        s = Properties.Resource.SoftDenchiPassedUsage;
                        edit.Add(CMessageBox.MessageBoxCtrlID.Button2, Properties.Resource.CloseCaption);
                    } else {
                        // ミニアプリでは体験ダイアログを表示しない
                        if (!showTrialDlg)
                            return true;

                        s = string.Format(Properties.Resource.SoftDenchiUseDayUsage, nTotalDay);
                        s += Properties.Resource.SoftDenchiUseProductUsage;
                        edit.Add(CMessageBox.MessageBoxCtrlID.Button2, Properties.Resource.SoftDenchiBuyLaterButton);
                    }
                } else {
                    s = Properties.Resource.SoftDenchiUseProductUsage;
                    edit.Add(CMessageBox.MessageBoxCtrlID.Button2, Properties.Resource.CloseCaption);
                }
                if (ShowEditDlg(s, m_AppName, edit, MessageBoxButtons.OKCancel) == DialogResult.OK) {
                    SystemUtil.FileExecute(m_WebUrl, false, false);
                    return false;
                }

                trialRest = QueryTrialRest() + QueryNormalRest();
                // After Close or Later, continuing still requires some combined rest; without
                // UseTrial, remaining trial rest also lets it through.
                if (trialRest <= 0) {
                    return false;
                }
            }

            return true;
        }

        private DialogResult ShowEditDlg(string szMsg, string szTitle,
            Dictionary<CMessageBox.MessageBoxCtrlID, string> edit, MessageBoxButtons buttons) {
            // The caption map goes to CMessageBox immediately before the standard message box is
            // shown; the result is the button the user picked.
            CMessageBox.SetEditMsgBox(edit);
            return MessageBox.Show(szMsg, szTitle, buttons, MessageBoxIcon.Information);
        }

        public string GetSoftDenchiStateString() {
            string s;
            int trialRest, nTotalDay;

            if (IsChargedSoftDenchi()) {
                s = Properties.Resource.SoftDenchiActivatedUsage;
            } else {
                trialRest = QueryTrialRest() + QueryNormalRest();
                nTotalDay = QueryTrialDay() + QueryNormalDay();
                if (m_UseTrial) {
                    if (trialRest <= 0)
                        s = Properties.Resource.SoftDenchiInActivationUsage;
                    else
                        s = string.Format(Properties.Resource.SoftDenchiTrialDaysUsage, nTotalDay);
                } else {
                    s = Properties.Resource.SoftDenchiInActivationUsage;
                }
            }
            return s;
        }
    }
}
