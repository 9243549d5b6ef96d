using System;
using QmakeInstall;

namespace QmakeInstallExample
{
    // Plays the installer's part: the installer calls ActionsBeforeInstall
    // with its active language ("english", "italian" or "french") and goes
    // on only when the answer is "OK" ("ABORT" stops the installation).
    // Usage: mono QmakeInstallExample.exe [english|italian|french]
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string lang = args.Length > 0 ? args[0] : "english";
            string answer = QmakeInstallMain.ActionsBeforeInstall(lang);
            Console.WriteLine(answer);
            return answer == "OK" ? 0 : 1;
        }
    }
}
