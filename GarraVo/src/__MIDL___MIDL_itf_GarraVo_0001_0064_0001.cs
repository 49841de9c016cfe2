/*
 * Names log levels numbered upward from llDump (0) to llError (6), with llUnknown set to -1.
 */
namespace GarraVo
{
    public enum __MIDL___MIDL_itf_GarraVo_0001_0064_0001
    {
        
        llUnknown = -1,
        
        llDump = 0,
        
        llDebug = 1,
        
        llTrace = 2,
        
        llUser = 3,
        
        llWarning = 4,
        
        llMinorError = 5,
        
        llError = 6,
    }
}
