using System;
using System.Windows.Forms;
using AxUCXLib;
using SoftDenchi;

// Start-up of a program that uses the library: Example.exe "<app name>" <sdk id> <purchase url>
static class Program {
    [STAThread]
    static void Main(string[] args) {
        // Not added to a form: Mono's AxHost can't create a handle off Windows.
        SoftDenchiManager manager = new SoftDenchiManager(new AxUCX());
        manager.AppName = args[0];
        manager.SdkId = args[1];
        manager.WebUrl = args[2];
        if (manager.Initialize() && manager.CheckSoftDenchiRest(true, true))
            MessageBox.Show(manager.GetSoftDenchiStateString(), manager.AppName);
        manager.Terminate();
    }
}
