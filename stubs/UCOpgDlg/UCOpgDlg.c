/* STAND-IN for the native charge-number dialog UCOpgDlg.dll, part of the billing service that
   can't be had here. It shows nothing, charges nothing and always refuses. See README. */
int UC_Mode3Charge(const char *szReg, const char *szPub)
{
    (void)szReg;
    (void)szPub;
    return 1;
}
