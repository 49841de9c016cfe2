/*
 * Declares managed wrappers for COM classes that load and validate a configuration file, look up
 * sections by name, and look up keyed values with an optional default. Each class is a ComImport
 * coclass. Creating one with new asks COM for the class whose CLSID is in its Guid attribute. Each
 * extern method has no managed body; the runtime forwards the call to the matching member of the
 * COM object. The two collection classes also implement IEnumerable, so foreach can walk them.
 */
namespace GarraVo
{
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ClassInterfaceType.None adds no generated class interface, so callers reach the members only
    /// through the interfaces the class implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("859EFBEE-AC29-47DE-ACFF-22A3AA916B8A")]
    [ComImport()]
    public class XMLConfigClass : IXMLConfig, XMLConfig
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void load([In] [MarshalAs(UnmanagedType.BStr)] string filename);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern int validate([In] [MarshalAs(UnmanagedType.BStr)] string schemaFileName);
    }
    
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("74071525-8DD6-4BEA-8EA6-EE6511425EF9")]
    [ComImport()]
    public class sectionsClass : ISections, sections, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM, and the custom marshaler wraps the returned
        /// IEnumVARIANT as a managed IEnumerator, which is what makes foreach work.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern int hasSection([In] [MarshalAs(UnmanagedType.BStr)] string name);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern section section([In] [MarshalAs(UnmanagedType.BStr)] string name);
    }
    
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("072217CC-6F43-49AF-9B3D-CF5C7C2DD1CA")]
    [ComImport()]
    public class valuesClass : IValues, values, System.Collections.IEnumerable
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        
        /// <summary>
        /// defaultValue is marshalled as a VARIANT, so it can carry any boxed value, and the caller
        /// may leave it out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern value value([In] [MarshalAs(UnmanagedType.BStr)] string key, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object defaultValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern int hasKey([In] [MarshalAs(UnmanagedType.BStr)] string key);
    }
}
