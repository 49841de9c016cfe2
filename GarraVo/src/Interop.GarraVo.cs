#pragma warning disable CS1591

namespace GarraVo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// A ComImport interface is called through vtable slots in declaration order and, for late
    /// binding, through each DispId, so reordering members or changing an id sends calls to the
    /// wrong native member.
    /// </summary>
    [TypeLibType(4288)]
    [Guid("AC9B23E1-3E39-4D23-87C6-187E2CD6CCC8")]
    [ComImport()]
    public interface IAutoCompletion {
        
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime means there is no managed body; the runtime
        /// forwards the call to the COM object, and the window handle travels as a plain 32-bit
        /// int.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Bind([In, MarshalAs(UnmanagedType.BStr)] string regKey, [In] int hwnd, [In] int Options);
        
        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT from the native side surfaces as a
        /// COMException rather than a return value.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddItem([In, MarshalAs(UnmanagedType.BStr)] string str);
    }

    [TypeLibType(4288)]
    [Guid("F8B7F809-9F5F-4783-80FC-BCDE6EEA0891")]
    [ComImport()]
    public interface ILogger {
        
        /// <summary>
        /// level crosses as the int value of LogLevel; ComAliasName only records the type library's
        /// alias and does not change how the value is marshalled.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Log([In, MarshalAs(UnmanagedType.BStr)] string text, [In, ComAliasName("GarraVo.LogLevel")] LogLevel level, [In, MarshalAs(UnmanagedType.BStr)] string moduleName);
    }

    /// <summary>
    /// Bool parameters and results in these methods marshal as VARIANT_BOOL, the default for bool
    /// in COM interface methods, and each bool result is the call's retval.
    /// </summary>
    [TypeLibType(4288)]
    [Guid("93F37897-A04D-4889-A647-014CB9426536")]
    [ComImport()]
    public interface IDialogs {
        
        /// <summary>
        /// owner is optional; when a C# caller omits it, DefaultParameterValue(0) makes the VARIANT
        /// sent an integer 0 rather than an empty value.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ShowLogin([In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object owner);
        
        /// <summary>
        /// Both out strings are written by the native side as BSTRs and copied into managed strings
        /// when the call returns.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ShowProxyLogin([Out, MarshalAs(UnmanagedType.BStr)] out string UserName, [Out, MarshalAs(UnmanagedType.BStr)] out string Password, [In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object owner);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowConnectionSettings([In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object owner);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowAbout([In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object vOwner);
        
        /// <summary>
        /// email is In/Out, so the caller's text goes in and the text the native side leaves comes
        /// back in the same variable; state is passed by reference the same way.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ShowEmail([In, Out, MarshalAs(UnmanagedType.BStr)] ref string email, ref int state, [In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object vOwner);
        
        /// <summary>
        /// With only wndType and i_bRTL given, i_ParamOne, i_ParamTwo and vOwner each default, so
        /// three VARIANTs holding integer 0 are sent.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ShowCheckBoxDlg([In, ComAliasName("GarraVo.eWindowType")] eWindowType wndType, [In] bool i_bRTL, [In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object i_ParamOne, [In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object i_ParamTwo, [In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object vOwner);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetCheckBoxDlgState([In, ComAliasName("GarraVo.eWindowType")] eWindowType wndType, [In] bool i_NewState);
        
        /// <summary>
        /// The state is written as a bool by SetCheckBoxDlgState but read back here as an int, so
        /// callers get a number rather than the bool they passed.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetCheckBoxDlgState([In, ComAliasName("GarraVo.eWindowType")] eWindowType wndType);
        
        /// <summary>
        /// The @ escapes the C# keyword checked; both checked and i_timeSeconds go in and come
        /// back, so the caller's variables hold the dialog's values after the call.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowDelayDelivery([In, Out] ref bool @checked, [In, Out] ref int i_timeSeconds, [In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object vOwner);
    }

    [TypeLibType(4288)]
    [Guid("C83DE9D4-2BC1-48E9-A8F9-217BB32A3341")]
    [ComImport()]
    public interface IUtils {
        
        /// <summary>
        /// codepage is unsigned and text is sent as a BSTR; the bool result is the retval as
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsTextInCharSet([In, MarshalAs(UnmanagedType.BStr)] string text, [In] uint codepage);
        
        /// <summary>
        /// DispIds 2 and 3 are the signed-in user's name and password; each member must keep its
        /// own id rather than be renumbered in order.
        /// </summary>
        [DispId(2)]
        string UserName {
            // MethodImpl sits on the getter because the getter is the member the runtime forwards;
            // with no setter, UserName is read-only from managed code.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(3)]
        string Password {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Takes and returns nothing, so a failure shows up only as a COMException from the
        /// HRESULT.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LogOut();
        
        /// <summary>
        /// All three inputs and the result are BSTRs; the marshaler copies the returned BSTR into a
        /// managed string and frees the native one.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIniStrWithDefault([In, MarshalAs(UnmanagedType.BStr)] string section, [In, MarshalAs(UnmanagedType.BStr)] string key, [In, MarshalAs(UnmanagedType.BStr)] string defStr);
        
        /// <summary>
        /// Same section and key lookup shape as GetIniStrWithDefault, but defInt and the result are
        /// plain ints.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetIniIntWithDefault([In, MarshalAs(UnmanagedType.BStr)] string section, [In, MarshalAs(UnmanagedType.BStr)] string key, [In] int defInt);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearPassword();
        
        /// <summary>
        /// The page is chosen by a bare int, so callers must pass the number the native side
        /// expects.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWebPageURL([In] int WebPageType);
    }

    /// <summary>
    /// The lower-case member names do not matter to vtable calls; only slot order and DispId tie
    /// each member to the native one.
    /// </summary>
    [TypeLibType(4288)]
    [Guid("F31D37A2-0E38-4FB6-8FF7-D5FF19A3BBB7")]
    [ComImport()]
    public interface IXMLConfig {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void load([In, MarshalAs(UnmanagedType.BStr)] string filename);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int validate([In, MarshalAs(UnmanagedType.BStr)] string schemaFileName);
    }

    /// <summary>
    /// An enum crosses to COM as its int value, so these numbers must match the type library's if a
    /// VariableType is passed to the native side.
    /// </summary>
    public enum VariableType {
        
        vtInt = 0,
        
        vtBool = 1,
        
        vtStr = 2,
    }

    /// <summary>
    /// ClassInterface None means COM sees only the implemented _IDialogsEvents, and since that
    /// interface declares no members, this sink receives no event calls; FHidden keeps it out of
    /// type library browsers.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IDialogsEvents_SinkHelper : _IDialogsEvents {
        
        /// <summary>
        /// Public and mutable; the int default is already 0, so the constructor's assignment only
        /// makes that starting value explicit.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Internal, so only this assembly can create a sink.
        /// </summary>
        internal _IDialogsEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    /// <summary>
    /// Deriving from IEnumerable lets foreach walk the collection; the new GetEnumerator hides the
    /// inherited one so the call goes to the COM member with DispId -4.
    /// </summary>
    [TypeLibType(4288)]
    [Guid("FBB283A4-5992-4159-9638-9C941096C72F")]
    [ComImport()]
    public interface IValues : System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM; the custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator and is named by full assembly identity, so that exact
        /// assembly must load at run time.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The element comes back as an interface pointer; defaultValue has Optional but no
        /// DefaultParameterValue, so unlike the dialogs' owner parameters an omitted argument is
        /// not sent as 0.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        value value([In, MarshalAs(UnmanagedType.BStr)] string key, [In, Optional, MarshalAs(UnmanagedType.Struct)] object defaultValue);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int hasKey([In, MarshalAs(UnmanagedType.BStr)] string key);
    }

    /// <summary>
    /// Same enumeration pattern as IValues, with DISPID_NEWENUM on GetEnumerator so foreach works
    /// over sections.
    /// </summary>
    [TypeLibType(4288)]
    [Guid("E84D894A-0930-491C-B3F9-2D25FE49DAC7")]
    [ComImport()]
    public interface ISections : System.Collections.IEnumerable {
        
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a" +
            "3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Like hasKey, this returns an int rather than a bool, so callers test the number the
        /// native side returns.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int hasSection([In, MarshalAs(UnmanagedType.BStr)] string name);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        section section([In, MarshalAs(UnmanagedType.BStr)] string name);
    }

    /// <summary>
    /// Sent to Log as its int value, so each number must match the native library; the values run
    /// from llUnknown at -1 up to llError at 6, with no gaps from 0 to 6.
    /// </summary>
    public enum LogLevel {
        
        llUnknown = -1,
        
        llDump = 0,
        
        llDebug = 1,
        
        llTrace = 2,
        
        llUser = 3,
        
        llWarning = 4,
        
        llMinorError = 5,
        
        llError = 6,
    }

    [TypeLibType(4288)]
    [Guid("3387C84F-910D-4A6A-989B-D096E7810447")]
    [ComImport()]
    public interface ISplitClaculator {
        
        /// <summary>
        /// TheString goes in as a BSTR and the result is a uint retval, so it can never be negative
        /// in managed code.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint CalculateSplits([In, MarshalAs(UnmanagedType.BStr)] string TheString);
    }
    
    /// <summary>
    /// Shares IAutoCompletion's GUID, so it is the same COM interface; CoClass lets C# code write
    /// new AutoCompletion(), which creates AutoCompletionClass and returns it typed as this
    /// interface.
    /// </summary>
    [CoClass(typeof(AutoCompletionClass))]
    [Guid("AC9B23E1-3E39-4D23-87C6-187E2CD6CCC8")]
    [ComImport()]
    public interface AutoCompletion : IAutoCompletion {
    }

    /// <summary>
    /// Same CoClass pattern: new Logger() creates LoggerClass.
    /// </summary>
    [CoClass(typeof(LoggerClass))]
    [Guid("F8B7F809-9F5F-4783-80FC-BCDE6EEA0891")]
    [ComImport()]
    public interface Logger : ILogger {
    }

    /// <summary>
    /// new Dialogs() creates DialogsClass, whose Guid, not this interface's, is the class id used
    /// for creation.
    /// </summary>
    [CoClass(typeof(DialogsClass))]
    [Guid("93F37897-A04D-4889-A647-014CB9426536")]
    [ComImport()]
    public interface Dialogs : IDialogs {
    }

    /// <summary>
    /// new Utils() creates UtilsClass through the CoClass attribute.
    /// </summary>
    [CoClass(typeof(UtilsClass))]
    [Guid("C83DE9D4-2BC1-48E9-A8F9-217BB32A3341")]
    [ComImport()]
    public interface Utils : IUtils {
    }

    /// <summary>
    /// new SplitClaculator() creates SplitClaculatorClass through the CoClass attribute.
    /// </summary>
    [CoClass(typeof(SplitClaculatorClass))]
    [Guid("3387C84F-910D-4A6A-989B-D096E7810447")]
    [ComImport()]
    public interface SplitClaculator : ISplitClaculator {
    }

    /// <summary>
    /// Shares IXMLConfig's GUID, so casts between the two reach the same COM interface.
    /// </summary>
    [CoClass(typeof(XMLConfigClass))]
    [Guid("F31D37A2-0E38-4FB6-8FF7-D5FF19A3BBB7")]
    [ComImport()]
    public interface XMLConfig : IXMLConfig {
    }

    /// <summary>
    /// Shares ISections' GUID, so it enumerates and looks up sections the same way.
    /// </summary>
    [CoClass(typeof(sectionsClass))]
    [Guid("E84D894A-0930-491C-B3F9-2D25FE49DAC7")]
    [ComImport()]
    public interface sections : ISections {
    }

    /// <summary>
    /// Shares IValues' GUID, so it enumerates and looks up values the same way.
    /// </summary>
    [CoClass(typeof(valuesClass))]
    [Guid("FBB283A4-5992-4159-9638-9C941096C72F")]
    [ComImport()]
    public interface values : IValues {
    }

    /// <summary>
    /// Returned by ISections.section and IValues.value; no member of them is called, so none is
    /// declared.
    /// </summary>
    public interface section {
    }

    public interface value {
    }

    /// <summary>
    /// The dialogs' event interface; its GUID is the one _IDialogsEvents_EventProvider.Init asks
    /// the connection point container for. No events are known.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("20BF1E92-7A60-4DE0-8581-B584A609F0CC")]
    [ComImport()]
    public interface _IDialogsEvents {
    }

    /// <summary>
    /// ComEventInterface pairs the source interface with its event provider type; with no members
    /// declared, DialogsClass gains no .NET events from it.
    /// </summary>
    [ComEventInterface(typeof(_IDialogsEvents), typeof(_IDialogsEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IDialogsEvents_Event {
    }
    
    /// <summary>
    /// This Guid is the class id used to create the object, distinct from the interface GUID; the
    /// extern virtual methods carry the same DispIds as IAutoCompletion, so both routes reach one
    /// native member.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("118B8B4F-6599-4616-A991-F1E1CA8AB472")]
    [ComImport]
    public class AutoCompletionClass : IAutoCompletion, AutoCompletion {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Bind([In, MarshalAs(UnmanagedType.BStr)] string regKey, [In] int hwnd, [In] int Options);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddItem([In, MarshalAs(UnmanagedType.BStr)] string str);
    }
    
    /// <summary>
    /// Same shell pattern as AutoCompletionClass: the class id is used for creation, and Log keeps
    /// DispId 1 and the same marshalling as ILogger.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("77FFB68C-D004-4B4D-8165-4948BDD4EA0E")]
    [ComImport]
    public class LoggerClass : ILogger, Logger {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Log([In, MarshalAs(UnmanagedType.BStr)] string text, [In, ComAliasName("GarraVo.LogLevel")] LogLevel level, [In, MarshalAs(UnmanagedType.BStr)] string moduleName);
    }
    
    /// <summary>
    /// ComSourceInterfaces takes one string in which each interface name ends with a null and a
    /// second null closes the list; here _IDialogsEvents is the only entry.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("E2EF3BFB-FE74-4E97-AC37-62DAA020D2A7")]
    [ComSourceInterfaces("GarraVo._IDialogsEvents\0\0")]
    [ComImport]
    public class DialogsClass : IDialogs, Dialogs, _IDialogsEvents_Event {
        
        /// <summary>
        /// Each signature must repeat IDialogs exactly, including DispIds and marshalling, or the
        /// class and the interface disagree about the same native member.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ShowLogin([In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object owner);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ShowProxyLogin([Out, MarshalAs(UnmanagedType.BStr)] out string UserName, [Out, MarshalAs(UnmanagedType.BStr)] out string Password, [In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object owner);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowConnectionSettings([In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object owner);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowAbout([In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object vOwner);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ShowEmail([In, Out, MarshalAs(UnmanagedType.BStr)] ref string email, ref int state, [In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object vOwner);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ShowCheckBoxDlg([In, ComAliasName("GarraVo.eWindowType")] eWindowType wndType, [In] bool i_bRTL, [In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object i_ParamOne, [In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object i_ParamTwo, [In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object vOwner);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCheckBoxDlgState([In, ComAliasName("GarraVo.eWindowType")] eWindowType wndType, [In] bool i_NewState);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetCheckBoxDlgState([In, ComAliasName("GarraVo.eWindowType")] eWindowType wndType);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowDelayDelivery([In, Out] ref bool @checked, [In, Out] ref int i_timeSeconds, [In, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] object vOwner);
    }
    
    /// <summary>
    /// As in IUtils, the property getters rather than the properties carry MethodImpl.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("A86C6E02-692D-40FD-B2CD-6556D0AB262C")]
    [ComImport]
    public class UtilsClass : IUtils, Utils {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsTextInCharSet([In, MarshalAs(UnmanagedType.BStr)] string text, [In] uint codepage);
        
        /// <summary>
        /// The extern property has only a getter, and each read calls into the COM object again;
        /// nothing is cached on the managed side.
        /// </summary>
        [DispId(2)]
        public virtual extern string UserName {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(3)]
        public virtual extern string Password {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LogOut();
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetIniStrWithDefault([In, MarshalAs(UnmanagedType.BStr)] string section, [In, MarshalAs(UnmanagedType.BStr)] string key, [In, MarshalAs(UnmanagedType.BStr)] string defStr);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetIniIntWithDefault([In, MarshalAs(UnmanagedType.BStr)] string section, [In, MarshalAs(UnmanagedType.BStr)] string key, [In] int defInt);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearPassword();
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetWebPageURL([In] int WebPageType);
    }
    
    /// <summary>
    /// Same shell pattern; the class id here differs from the ISplitClaculator interface GUID it
    /// implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("811FFD50-5B70-4203-ABF8-98B3526E8BF4")]
    [ComImport]
    public class SplitClaculatorClass : ISplitClaculator, SplitClaculator {
        
        /// <summary>
        /// TheString is sent as a BSTR, and the uint comes back as the retval.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern uint CalculateSplits([In, MarshalAs(UnmanagedType.BStr)] string TheString);
    }
}
#pragma warning restore CS1591
