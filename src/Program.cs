/*
 * At start-up, shows the unregistered dialog as New when no valid registration is saved, or as
 * Trial when the registration is a trial.
 */
using System;

namespace PicRename {
    static class Program {
        [STAThread]
        static void Main() {
            AppRegistration AppReg = new AppRegistration();
            if (!AppReg.CheckRegistration()) AppReg.ShowUnregisteredInfo("New");
            else if (AppReg.RegistrationType == "Trial") AppReg.ShowUnregisteredInfo("Trial");
        }
    }
}
