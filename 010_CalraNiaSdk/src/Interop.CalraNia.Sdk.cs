/*
 * Declares managed views of COM interfaces for a media clip component, so .NET code can call it
 * through runtime callable wrappers. The four clip utility interfaces form a chain in which each
 * one extends the previous one. Each redeclares every inherited member in the same order before
 * adding its own, which keeps vtable slots and DispIds aligned with the native layout. The query
 * members take no clip path, so what they report depends on state inside the COM object rather
 * than on their arguments, and call order on one object matters. A dispatch-only event interface
 * and a matching delegate describe progress callbacks, and a playlist interface exposes its items
 * as a SAFEARRAY of dispatch objects.
 */
namespace CalraNia.Sdk {
    
    
    /// <summary>
    /// Base clip utility contract, identified by the IID in GuidAttribute. Casting a wrapper to
    /// this type performs QueryInterface for that IID and throws InvalidCastException if the object
    /// lacks it. With no InterfaceTypeAttribute, a ComImport interface is treated as dual, so calls
    /// go through vtable slots in declaration order. 4160 is TypeLibTypeFlags FDual |
    /// FDispatchable. Reordering, inserting or removing members here shifts every later slot and
    /// would send calls to the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5B57398C-7ED2-438C-9C58-26426BBB61B0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IMediaClipUtility {
        
        /// <summary>
        /// Each body comes from the runtime's COM stub (InternalCall with MethodCodeType.Runtime),
        /// so nothing is written here. Without PreserveSig, a failing HRESULT is raised as an
        /// exception and the bool is the native retval, so false and an exception are separate
        /// outcomes a caller must handle. VariantBool reads the 16-bit VARIANT_BOOL, where 0 is
        /// false and -1 is true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool LoadClip([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClipPath);
        
        /// <summary>
        /// Takes no clip path, so its results depend on what the object currently holds. The
        /// DateTime outs arrive as OLE Automation DATE values, which carry no DateTimeKind, so the
        /// Utc in the names is not enforced by the type. Offsets and short zone names are returned
        /// separately for start and end. Stream ids come back as a SAFEARRAY of VT_I4, surfacing as
        /// a System.Array whose elements are int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetClipInfo(out System.DateTime UtcStartTime, out System.DateTime UtcEndTime, out int startTimeOffset, out int endTimeOffset, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string startShortTimeZone, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string endShortTimeZone, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I4)] out System.Array streamIds);
        
        /// <summary>
        /// Looks up one stream by an int id, the same element type as the VT_I4 array GetClipInfo
        /// returns. hasAudio has no MarshalAs; in COM interop a bool parameter defaults to
        /// VARIANT_BOOL, the same form as the explicit return marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetClipStreamInfo([System.Runtime.InteropServices.InAttribute()] int streamId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Name, out bool hasAudio);
        
        /// <summary>
        /// Takes a source path and a destination path, both BSTR inputs, and returns a ResultCode
        /// instead of a VARIANT_BOOL, so it carries no return MarshalAs and the outcome is read
        /// from that value. The same ResultCode type is what MediaDecompressProgress reports in its
        /// result argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        ResultCode ExtractMediaClip([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClipPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string extractedPath);
    }
    
    /// <summary>
    /// Second contract in the chain. .NET interface inheritance does not lay out a COM vtable that
    /// includes base members, so the four inherited methods are declared again, in the base order
    /// and with the base DispIds, before the new member. 4288 adds FNonExtensible to the base
    /// flags, so the dispatch side exposes only the members described here.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("56819A09-075E-42FA-BC27-D926B6AB27A8")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    public interface IMediaClipUtility2 : IMediaClipUtility {
        
        /// <summary>
        /// These redeclarations hide the base members of the same name. A call through an
        /// IMediaClipUtility2 reference uses this interface's slots, while the same call through an
        /// IMediaClipUtility reference uses the base IID's slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool LoadClip([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClipPath);
        
        /// <summary>
        /// Must stay identical to the base GetClipInfo, parameter marshaling included, since the
        /// native slot at this position expects that exact signature and every out argument is a
        /// positional pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetClipInfo(out System.DateTime UtcStartTime, out System.DateTime UtcEndTime, out int startTimeOffset, out int endTimeOffset, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string startShortTimeZone, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string endShortTimeZone, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I4)] out System.Array streamIds);
        
        /// <summary>
        /// Copied from the base with the same DispId 3, so late-bound callers using the dispatch id
        /// reach the matching member on either interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetClipStreamInfo([System.Runtime.InteropServices.InAttribute()] int streamId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Name, out bool hasAudio);
        
        /// <summary>
        /// ExtractMediaClip keeps its place as the fourth slot. CancelMediaClip, the first new
        /// member, must follow it so the inherited portion of the vtable matches IMediaClipUtility
        /// exactly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        ResultCode ExtractMediaClip([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClipPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string extractedPath);
        
        /// <summary>
        /// New in this interface with the next free DispId, 5. It takes a single BSTR clip path and
        /// reports through VARIANT_BOOL; any HRESULT failure still arrives as an exception rather
        /// than as false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool CancelMediaClip([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClipPath);
    }
    
    /// <summary>
    /// Third contract; it repeats all five IMediaClipUtility2 members in order and then appends
    /// DispIds 6 through 10. Code that needs these members must obtain this IID from the object,
    /// and a wrapper whose object only supports an earlier interface fails the cast.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("47A369A9-13D6-4AD3-A534-FF742CBB53B3")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    public interface IMediaClipUtility3 : IMediaClipUtility2 {
        
        /// <summary>
        /// First slot of the inherited block; the redeclared members from here through
        /// CancelMediaClip must mirror IMediaClipUtility2 one for one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool LoadClip([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClipPath);
        
        /// <summary>
        /// Returns bare int stream ids. GetClipInfo2 below returns the same start and end
        /// parameters plus a time zone id, and stream items as dispatch objects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetClipInfo(out System.DateTime UtcStartTime, out System.DateTime UtcEndTime, out int startTimeOffset, out int endTimeOffset, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string startShortTimeZone, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string endShortTimeZone, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I4)] out System.Array streamIds);
        
        /// <summary>
        /// Same signature and DispId as the base. Its int streamId matches the VT_I4 elements of
        /// GetClipInfo, not the dispatch objects of GetClipInfo2.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetClipStreamInfo([System.Runtime.InteropServices.InAttribute()] int streamId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Name, out bool hasAudio);
        
        /// <summary>
        /// Returns ResultCode rather than bool, as in the base; a redeclaration that changed this
        /// return type would no longer match the native slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        ResultCode ExtractMediaClip([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClipPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string extractedPath);
        
        /// <summary>
        /// Last inherited member; DispId 5 ends the block copied from IMediaClipUtility2.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool CancelMediaClip([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClipPath);
        
        /// <summary>
        /// Takes three BSTR inputs: a public key, a package file name and a temporary location. It
        /// reports the outcome as VARIANT_BOOL. The key travels as a string, so the caller must
        /// supply it in whatever text form the native side reads.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool VerifySignedClipPackage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string publicKey, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string clipPackageFilename, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tempLocation);
        
        /// <summary>
        /// The declaration fixes only the type, a 32-bit int passed by value, and the VARIANT_BOOL
        /// result. In on a value parameter does not change how it is sent.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool ClipPurgeTimeOut([System.Runtime.InteropServices.In()] int timeout);
        
        /// <summary>
        /// Same shape as LoadClip, a BSTR path in and VARIANT_BOOL out, but under its own DispId 8,
        /// so the two are separate entry points on the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool LoadClipWithExportedText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClipPath);
        
        /// <summary>
        /// Takes no input and returns the container type as a BSTR. Like the other query members,
        /// it depends on what the object holds rather than on an argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetContainerType([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string containerType);
        
        /// <summary>
        /// Differs from GetClipInfo in two ways. It adds an int timeZoneID between the offsets and
        /// the short zone names. Its stream output is a SAFEARRAY of VT_DISPATCH whose elements the
        /// marshaler presents as StreamItem through SafeArrayUserDefinedSubType. Argument order
        /// matters, because each out value is a positional pointer in the native slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetClipInfo2(out System.DateTime UtcStartTime, out System.DateTime UtcEndTime, out int startTimeOffset, out int endTimeOffset, out int timeZoneID, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string startShortTimeZone, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string endShortTimeZone, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_DISPATCH, SafeArrayUserDefinedSubType=typeof(CalraNia.Sdk.StreamItem))] out System.Array streamItems);
    }
    
    /// <summary>
    /// Fourth and last contract in the chain; it repeats all ten IMediaClipUtility3 members and
    /// then adds DispIds 11 and 12. Because it includes every earlier member, code holding this
    /// type can reach the whole clip API through one reference, provided the object answers
    /// QueryInterface for this IID.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("A4BAAA3B-211D-493E-9882-1BFEF95D1F87")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    public interface IMediaClipUtility4 : IMediaClipUtility3 {
        
        /// <summary>
        /// The inherited block begins again. Through GetClipInfo2 at DispId 10, each member must
        /// match IMediaClipUtility3 in order and marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool LoadClip([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClipPath);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetClipInfo(out System.DateTime UtcStartTime, out System.DateTime UtcEndTime, out int startTimeOffset, out int endTimeOffset, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string startShortTimeZone, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string endShortTimeZone, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I4)] out System.Array streamIds);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetClipStreamInfo([System.Runtime.InteropServices.InAttribute()] int streamId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Name, out bool hasAudio);
        
        /// <summary>
        /// Keeps the ResultCode return and two BSTR inputs of the base, in the fourth slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        ResultCode ExtractMediaClip([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClipPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string extractedPath);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool CancelMediaClip([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClipPath);
        
        /// <summary>
        /// DispId 6 and three BSTR inputs, exactly as declared on IMediaClipUtility3.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool VerifySignedClipPackage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string publicKey, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string clipPackageFilename, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tempLocation);
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool ClipPurgeTimeOut([System.Runtime.InteropServices.In()] int timeout);
        
        /// <summary>
        /// Separate from LoadClip at DispId 1, although it has the same parameter and return shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool LoadClipWithExportedText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClipPath);
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetContainerType([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string containerType);
        
        /// <summary>
        /// Last inherited member; GetClipInfo3 directly after it is the first slot new to this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetClipInfo2(out System.DateTime UtcStartTime, out System.DateTime UtcEndTime, out int startTimeOffset, out int endTimeOffset, out int timeZoneID, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string startShortTimeZone, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string endShortTimeZone, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_DISPATCH, SafeArrayUserDefinedSubType=typeof(CalraNia.Sdk.StreamItem))] out System.Array streamItems);
        
        /// <summary>
        /// Returns the clip description as one IMediaClipInfo interface pointer instead of many out
        /// parameters. MarshalAs Interface makes the marshaler wrap the returned pointer in a
        /// managed wrapper typed as that interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetClipInfo3([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out CalraNia.Sdk.IMediaClipInfo clipInfo);
        
        /// <summary>
        /// Type and fileStreamId are passed by reference, so the native slot receives pointers to
        /// them; In asks the marshaler to send values in without copying them back for types it has
        /// to copy. Events come out as a SAFEARRAY of VT_DISPATCH presented as IMediaStreamEvent,
        /// so callers cast each element of the System.Array to that interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        bool GetStreamEvents([System.Runtime.InteropServices.In()] ref CalraNia.Sdk.StreamType Type, [System.Runtime.InteropServices.In()] ref uint fileStreamId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_DISPATCH, SafeArrayUserDefinedSubType=typeof(CalraNia.Sdk.IMediaStreamEvent))] out System.Array events);
    }
    
    /// <summary>
    /// Progress callback contract. InterfaceIsIDispatch makes it dispatch-only, so calls arrive
    /// through IDispatch::Invoke by DispId rather than by vtable slot. 4096 is TypeLibTypeFlags
    /// FDispatchable alone. Its one method receives source and destination paths, a percentComplete
    /// int and a ResultCode.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5C1D0177-BDE4-4AD9-A8A4-57D0BAA33990")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    public interface IMediaDecompressProgressEvents {
        
        /// <summary>
        /// PreserveSig keeps the managed signature as the native one, so no HRESULT is turned into
        /// an exception or retval here. DispId 1 is the number the caller invokes, so changing it
        /// would stop the callback from matching.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void MediaDecompressProgress([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string source, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string destination, [System.Runtime.InteropServices.InAttribute()] int percentComplete, [System.Runtime.InteropServices.InAttribute()] CalraNia.Sdk.ResultCode result);
    }
    
    /// <summary>
    /// Has exactly the parameters of MediaDecompressProgress, including the BStr and In marshaling,
    /// so a handler of this shape receives the same four values. ComVisible(false) keeps the
    /// delegate type itself out of what COM sees.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IMediaDecompressProgressEvents_MediaDecompressProgressEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string source, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string destination, [System.Runtime.InteropServices.In()] int percentComplete, [System.Runtime.InteropServices.In()] CalraNia.Sdk.ResultCode result);

    /// <summary>
    /// Playlist contract, marked dual and dispatchable with the same 4160 flags as the base clip
    /// utility, exposing one read-only member.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F911E1F0-9BD4-4938-AC0C-C99A187A54C2")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IMediaPlaybackPlaylist {
        
        /// <summary>
        /// Only a getter is declared, so the native interface has one slot for this property and no
        /// setter to call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        System.Array Items {
            // The getter returns a SAFEARRAY of VT_DISPATCH that the marshaler presents as
            // MediaPlaybackPlaylistItem elements. Callers receive a System.Array and cast each
            // element to that type.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_DISPATCH, SafeArrayUserDefinedSubType=typeof(CalraNia.Sdk.MediaPlaybackPlaylistItem))]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
    }
}
