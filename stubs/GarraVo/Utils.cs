// Stand-in for the GarraVo client's user utilities (the COM object behind GarraVo.UtilsClass):
// the signed-in user's name and password. Members the add-in doesn't call are not there.
using System;
using System.Runtime.InteropServices;
using GarraVo;

namespace GarraVoServer
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Utils : IUtils
    {
        private string userName = "";
        private string password = "";

        public string UserName
        {
            get { return userName; }
        }

        public string Password
        {
            get { return password; }
        }

        internal void SignIn(string name, string pass)
        {
            userName = name;
            password = pass;
        }

        public void LogOut()
        {
            Server.WriteLog("stand-in", "Utils", "LogOut");
            password = "";
        }

        public void ClearPassword()
        {
            Server.WriteLog("stand-in", "Utils", "ClearPassword");
            password = "";
        }

        public bool IsTextInCharSet(string text, uint codepage) { throw new NotImplementedException(); }
        public string GetIniStrWithDefault(string section, string key, string defStr) { throw new NotImplementedException(); }
        public int GetIniIntWithDefault(string section, string key, int defInt) { throw new NotImplementedException(); }
        public string GetWebPageURL(int WebPageType) { throw new NotImplementedException(); }
    }
}
