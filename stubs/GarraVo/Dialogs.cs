// Stand-in for the GarraVo client's dialogs (the COM object behind GarraVo.DialogsClass). No
// window is shown: each dialog answers what its caller (the host example, or a test) set here
// beforehand, and logs what it was asked. Members the add-in doesn't call are not there.
using System;
using System.Runtime.InteropServices;
using GarraVo;

namespace GarraVoServer
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Dialogs : IDialogs
    {
        /// <summary>What the user types into the login dialog.</summary>
        public string LoginUserName = "";
        public string LoginPassword = "";

        /// <summary>The button the user presses in a check-box dialog.</summary>
        public int CheckBoxAnswer;

        /// <summary>Signs in when the user typed both a name and a password.</summary>
        public bool ShowLogin(object owner)
        {
            bool signedIn = !string.IsNullOrEmpty(LoginUserName) && !string.IsNullOrEmpty(LoginPassword);
            Server.WriteLog("stand-in", "Dialogs", "ShowLogin user=" + LoginUserName + " signedIn=" + signedIn);
            if (signedIn)
            {
                Server.Utils.SignIn(LoginUserName, LoginPassword);
            }
            return signedIn;
        }

        public int ShowCheckBoxDlg(eWindowType wndType, bool i_bRTL, object i_ParamOne, object i_ParamTwo, object vOwner)
        {
            Server.WriteLog("stand-in", "Dialogs", string.Format("ShowCheckBoxDlg {0} rtl={1} one={2} two={3} answer={4}", wndType, i_bRTL, i_ParamOne ?? "null", i_ParamTwo ?? "null", CheckBoxAnswer));
            return CheckBoxAnswer;
        }

        public bool ShowProxyLogin(out string UserName, out string Password, object owner) { throw new NotImplementedException(); }
        public void ShowConnectionSettings(object owner) { throw new NotImplementedException(); }
        public void ShowAbout(object vOwner) { throw new NotImplementedException(); }
        public bool ShowEmail(ref string email, ref int state, object vOwner) { throw new NotImplementedException(); }
        public void SetCheckBoxDlgState(eWindowType wndType, bool i_NewState) { throw new NotImplementedException(); }
        public int GetCheckBoxDlgState(eWindowType wndType) { throw new NotImplementedException(); }
        public void ShowDelayDelivery(ref bool @checked, ref int i_timeSeconds, object vOwner) { throw new NotImplementedException(); }
    }
}
