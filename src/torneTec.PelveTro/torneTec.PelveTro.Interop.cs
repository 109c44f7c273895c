/*
 * Exposes the COM objects of an interactive Python interpreter component to managed code: wrappers
 * for a text selection, a single token style, a collection of token styles and the running Python
 * threads, plus the dispatch interface through which events arrive and one delegate type per
 * event. No member has a managed body; the runtime forwards every call through COM, so behavior,
 * valid ranges and errors all come from the component. Callers read a collection through Count,
 * Item or foreach, and handle events through delegates whose signatures mirror the event methods.
 */
namespace torneTec.PelveTro
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes the runtime create the object through COM when the class is
    /// constructed with new, and ClassInterfaceType.None exposes no class interface, so members are
    /// reached through the implemented interfaces.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("7214B94E-EF6E-47D0-A8DC-6CF27524794F"), ComImport]
    public class InterpreterSelectionClass : torneTec.PythonIDE.Automation.IPiInterpreterSelection, InterpreterSelection
    {
        /// <summary>
        /// These four edit commands take no arguments and return nothing; without PreserveSig, a
        /// failing HRESULT from the component surfaces as a COM exception rather than a return
        /// value.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Cut();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Copy();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void Paste();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void Delete();

        /// <summary>
        /// Text is the only writable member of the selection; its getter and setter share DispId 5
        /// as a property get/put pair, and both cross as BSTR, so the runtime converts between
        /// managed strings and BSTR in each direction.
        /// </summary>
        public virtual extern string Text
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Rectangular, IsEmpty and the position properties below are read-only, so nothing in this
        /// class moves the selection; they only report what the component holds.
        /// </summary>
        public virtual extern bool Rectangular
        {
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        public virtual extern bool IsEmpty
        {
            [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// RowStart, ColumnStart, RowEnd and ColumnEnd give the selection as row and column pairs,
        /// while SelectionStart and SelectionEnd give a second pair of ints; nothing here fixes
        /// whether they count from zero or one, so callers should not mix the two forms without
        /// checking the component.
        /// </summary>
        public virtual extern int RowStart
        {
            [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        public virtual extern int ColumnStart
        {
            [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        public virtual extern int RowEnd
        {
            [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        public virtual extern int ColumnEnd
        {
            [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        public virtual extern int SelectionStart
        {
            [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        public virtual extern int SelectionEnd
        {
            [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }

    /// <summary>
    /// Name is read-only while the two colors and the Bold and Italic flags can be read and
    /// written, each get and set pair sharing one DispId.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("EA186760-CB50-43A3-B946-6A8FCEFB4E74"), ComImport]
    public class InterpreterTokenStyleClass : torneTec.PythonIDE.Automation.IPiTokenStyle, InterpreterTokenStyle
    {
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// ComAliasName only records that this uint is an OLE_COLOR; the runtime passes the 32-bit
        /// number as it is, and any conversion to a managed color is up to the caller.
        /// </summary>
        public virtual extern uint TextColor
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
            [return: ComAliasName("stdole.OLE_COLOR")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
            [param: In, ComAliasName("stdole.OLE_COLOR")]
            set;
        }

        public virtual extern uint BackgroundColor
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: ComAliasName("stdole.OLE_COLOR")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
            [param: In, ComAliasName("stdole.OLE_COLOR")]
            set;
        }

        /// <summary>
        /// Bold and Italic cross as plain bool with no MarshalAs, so the default interop conversion
        /// for bool applies on both get and set.
        /// </summary>
        public virtual extern bool Bold
        {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
            [param: In]
            set;
        }

        public virtual extern bool Italic
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// Implementing IEnumerable lets a foreach run over the styles: the loop calls GetEnumerator,
    /// which the runtime routes to the component's enumerator.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("7DD92FA4-E6B4-48B5-BBC7-9CB2C2E25513"), ComImport]
    public class InterpreterTokenStylesClass : torneTec.PythonIDE.Automation.IPiTokenStyles, InterpreterTokenStyles, System.Collections.IEnumerable
    {
        /// <summary>
        /// Item fetches one style by Index as an IPiTokenStyle interface pointer; which Index
        /// values are valid is decided by the component, and Count at DispId 1 gives the number of
        /// styles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern torneTec.PythonIDE.Automation.IPiTokenStyle Item([In] int Index);

        public virtual extern int Count
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM and FRestricted hides it from type browsers;
        /// the custom marshaler turns the IEnumVARIANT the component returns into a managed
        /// IEnumerator, so each item arrives typed as object.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// IDs, Count and MainThreadID report the interpreter's threads, and Stop and StopAll ask the
    /// component to end them.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("06565250-4374-4E14-BA85-07E10CEA49FF"), ComImport]
    public class PythonThreadsClass : torneTec.PythonIDE.Automation.IPiPythonThreads, PythonThreads
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopAll();

        /// <summary>
        /// The SAFEARRAY of VT_I4 is marshaled into a managed int[], so an array already read does
        /// not follow later changes; Count may differ from its Length if threads start or end
        /// between the two calls.
        /// </summary>
        public virtual extern int[] IDs
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
            [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)]
            get;
        }

        /// <summary>
        /// Stop expects an ID of the kind IDs and MainThreadID return; what happens for an unknown
        /// ID is up to the component, and a failing HRESULT surfaces as a COM exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void Stop([In] int ID);

        public virtual extern int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
            get;
        }

        public virtual extern int MainThreadID
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }

    /// <summary>
    /// The component calls a sink through IDispatch::Invoke with DispIds 1 to 14, so a handler is
    /// matched by DispId and argument types rather than by method name.
    /// </summary>
    [ComImport, Guid("0F07FB7D-F67C-4B91-A1D6-9DB548E4827C"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IPiInteractiveInterpreterEvents
    {
        /// <summary>
        /// PreserveSig keeps each declared return as the real result with no HRESULT conversion;
        /// only OnContextMenu, OnFindDialogRequested and OnMarginClicked return bool, giving the
        /// sink a value to send back, and the other eleven return nothing.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool OnContextMenu([In] int x, [In] int y);
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool OnFindDialogRequested();
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool OnMarginClicked([In] int Row, [In] int Column);
        /// <summary>
        /// DialogInitialization is typed only as IDispatch, so a handler must use late binding or
        /// cast it to an interface it knows to reach its members.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void OnImportScript([In, MarshalAs(UnmanagedType.IDispatch)] object DialogInitialization);
        /// <summary>
        /// Success arrives as an int rather than a bool; nothing here defines which values mean
        /// success, so handlers should not assume an encoding.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void OnScriptImported([In, MarshalAs(UnmanagedType.BStr)] string PathName, [In] int Success);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void OnExecuteScript([In, MarshalAs(UnmanagedType.IDispatch)] object DialogInitialization);
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnScriptExecuted([In, MarshalAs(UnmanagedType.BStr)] string PathName, [In] int Success);
        /// <summary>
        /// Command is a plain int code whose meaning the component defines, not this declaration.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnCommandExecuted([In] int Command, [In] int Success);
        /// <summary>
        /// Line and Column locate the clicked error in FileName; this declaration does not fix
        /// whether they count from zero or one.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnErrorLineClicked([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] int Line, [In] int Column);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        void OnOpenFileInEditor([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        void OnSetFocus();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        void OnKillFocus();
        /// <summary>
        /// uiType is an unsigned code passed through unchanged; this declaration gives it no
        /// meaning.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        void OnHelpRequired([In] uint uiType);
        [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnKeywordHelpRequired([In, MarshalAs(UnmanagedType.BStr)] string Keyword);
    }

    /// <summary>
    /// Each delegate mirrors one event method's parameters, marshaling attributes and return type,
    /// so a handler written to it matches what the component sends; ComVisible(false) keeps these
    /// types out of what is exported to COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IPiInteractiveInterpreterEvents_OnCommandExecutedEventHandler([In] int Command, [In] int Success);
    /// <summary>
    /// With several handlers attached to a bool-returning delegate, invoking it returns only the
    /// last handler's result, and that is the value that goes back to the component.
    /// </summary>
    [ComVisible(false)]
    public delegate bool _IPiInteractiveInterpreterEvents_OnContextMenuEventHandler([In] int x, [In] int y);
    [ComVisible(false)]
    public delegate void _IPiInteractiveInterpreterEvents_OnErrorLineClickedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] int Line, [In] int Column);
    [ComVisible(false)]
    public delegate void _IPiInteractiveInterpreterEvents_OnExecuteScriptEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object DialogInitialization);
    [ComVisible(false)]
    public delegate bool _IPiInteractiveInterpreterEvents_OnFindDialogRequestedEventHandler();
    [ComVisible(false)]
    public delegate void _IPiInteractiveInterpreterEvents_OnHelpRequiredEventHandler([In] uint uiType);
    [ComVisible(false)]
    public delegate void _IPiInteractiveInterpreterEvents_OnImportScriptEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object DialogInitialization);
    [ComVisible(false)]
    public delegate void _IPiInteractiveInterpreterEvents_OnKeywordHelpRequiredEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Keyword);
    [ComVisible(false)]
    public delegate void _IPiInteractiveInterpreterEvents_OnKillFocusEventHandler();
    /// <summary>
    /// Unlike OnErrorLineClicked, OnMarginClicked returns bool, and this delegate matches that
    /// return.
    /// </summary>
    [ComVisible(false)]
    public delegate bool _IPiInteractiveInterpreterEvents_OnMarginClickedEventHandler([In] int Row, [In] int Column);
    [ComVisible(false)]
    public delegate void _IPiInteractiveInterpreterEvents_OnOpenFileInEditorEventHandler([In, MarshalAs(UnmanagedType.BStr)] string FileName);
    [ComVisible(false)]
    public delegate void _IPiInteractiveInterpreterEvents_OnScriptExecutedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string PathName, [In] int Success);
    [ComVisible(false)]
    public delegate void _IPiInteractiveInterpreterEvents_OnScriptImportedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string PathName, [In] int Success);
    [ComVisible(false)]
    public delegate void _IPiInteractiveInterpreterEvents_OnSetFocusEventHandler();
}
