// Stand-in for the GarraVo client's logger (the COM object behind GarraVo.LoggerClass).
using System.Runtime.InteropServices;
using GarraVo;

namespace GarraVoServer
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Logger : ILogger
    {
        public void Log(string text, LogLevel level, string moduleName)
        {
            Server.WriteLog(level.ToString(), moduleName, text);
        }
    }
}
