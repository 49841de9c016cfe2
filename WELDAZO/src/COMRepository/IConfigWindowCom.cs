using System.Runtime.InteropServices;

namespace WELDAZO.COMRepository
{
    /// <summary>
    /// Visible to COM, so the order and signatures of these members are what COM callers depend on.
    /// </summary>
    [ComVisible(true)]
    public interface IConfigWindowCom
    {
        void ShowConfigWindow(ConfigWindowTypes type, string username, string password);
        void ShowConfigWindowIfLoggedIn(ConfigWindowTypes type);
        void NavigateSignoff();
    }
}
