/*
 * Exposes configuration window actions to COM clients through IConfigWindowCom. Each method passes
 * its arguments straight to the matching static ConfigWindow method, and the object keeps no state
 * of its own.
 */
using System;
using WELDAZO.Config;
using WELDAZO.COMRepository;
using System.Runtime.InteropServices;

namespace WELDAZO
{
    [Guid("62456DD3-A28E-4b96-B04B-A19C4197F7E3")]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IConfigWindowCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class ConfigWindowCom : IConfigWindowCom
    {
        #region IConfigWindowCom Members

        public void ShowConfigWindow(ConfigWindowTypes type, string username, string password)
        {
            try
            {
                ConfigWindow.ShowConfigWindow(type, username, password);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public void ShowConfigWindowIfLoggedIn(ConfigWindowTypes type)
        {
            try
            {
                ConfigWindow.ShowConfigWindowIfLoggedIn(type);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void NavigateSignoff()
        {
            try
            {
                ConfigWindow.NavigateSignoff();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
