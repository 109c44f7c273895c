/*
 * Declares managed wrappers for the COM classes of an interactive Python interpreter control, plus
 * a dispatch-only event interface for script and namespace notifications. No member has a managed
 * body: each extern member marked InternalCall is forwarded by the runtime to the underlying COM
 * object, and its DispId is the member ID that object dispatches on. Callers start at
 * InteractiveInterpreterControlClass, whose CommandStack and Properties getters lead to the
 * command list and the settings object, and the settings lead on to the editable search path list.
 * ClassInterfaceType.None means no class interface is exposed, so COM reaches these members only
 * through the implemented interfaces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using torneTec.PythonIDE.Automation;
using System.Collections;
using stdole;
namespace torneTec.PelveTro
{
	/// <summary>
	/// Constructing this class with new makes the runtime create the COM object whose class ID is
	/// the Guid below, so the Guid must match a registered class or creation throws.
	/// </summary>
	[ComImport]
	[Guid("47D7ACBF-F565-45F0-AC7B-37F84E8739C6")]
	[ClassInterface(ClassInterfaceType.None)]
	public class CommandClass : IPiCommand, Command
	{
		/// <summary>
		/// Text is read-only here; the string crosses the boundary as a BSTR and arrives as a
		/// managed string.
		/// </summary>
		[DispId(1)]
		public virtual extern string Text { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		/// Next and Previous return other commands as IPiCommand, letting a caller step between
		/// entries without indexing the collection; what they return past either end is decided by
		/// the COM object.
		/// </summary>
		[DispId(2)]
		public virtual extern IPiCommand Next { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(3)]
		public virtual extern IPiCommand Previous { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// Execute has no arguments or result, and because PreserveSig is not set, a failure
		/// HRESULT from the COM side surfaces as a COMException.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void Execute();
	}

	/// <summary>
	/// Count, First, Last and Item read the collection while Clear and Add change it on the COM
	/// side, so a Count value read earlier is stale after either call.
	/// </summary>
	[ComImport]
	[Guid("CF224B3F-8F55-43E5-89A9-63612CC482F5")]
	[ClassInterface(ClassInterfaceType.None)]
	public class CommandsClass : IPiCommands, Commands
	{
		[DispId(1)]
		public virtual extern int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clear();

		[DispId(3)]
		public virtual extern IPiCommand First { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(4)]
		public virtual extern IPiCommand Last { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// Item takes a plain int; the COM object decides the valid range and base, so keep indexes
		/// within what Count reports.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IPiCommand Item([In] int Index);

		/// <summary>
		/// Add passes the command text as a BSTR and reports its outcome through the bool result
		/// rather than an exception, so the return value must be checked.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Add([In] [MarshalAs(UnmanagedType.BStr)] string Command);
	}

	/// <summary>
	/// Each property with both accessors uses one DispId for get and set, because COM treats a
	/// property's get and put as one member ID with different invoke kinds.
	/// </summary>
	[Guid("3A91CA51-F160-4224-A96B-F43535C9C455")]
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	public class InterpreterPropertiesClass : IPiInterpreterProperties, InterpreterProperties
	{
		[DispId(1)]
		public virtual extern bool AutoCompletion { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(2)]
		public virtual extern bool ShowTooltips { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(3)]
		public virtual extern bool HighlightBraceMatching { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(4)]
		public virtual extern bool ShowWhitespaces { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(5)]
		public virtual extern bool SpacesForTabs { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// TabWidth has no range check in managed code; any limit on its value is enforced by the
		/// COM object.
		/// </summary>
		[DispId(6)]
		public virtual extern int TabWidth { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Keywords moves as a SAFEARRAY of BSTR and is converted on each crossing, so edits to the
		/// returned array reach the control only when the array is assigned back through the
		/// setter.
		/// </summary>
		[DispId(7)]
		public virtual extern string[] Keywords { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] set; }

		/// <summary>
		/// Colors travel as uint tagged with the stdole OLE_COLOR alias; .NET Color values need
		/// converting, for example with ColorTranslator.ToOle and FromOle.
		/// </summary>
		[DispId(8)]
		public virtual extern uint TextColor { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("stdole.OLE_COLOR")] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		[DispId(9)]
		public virtual extern uint BackgroundColor { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("stdole.OLE_COLOR")] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		/// <summary>
		/// Font exchanges the stdole IFontDisp interface rather than a .NET Font, so assigning one
		/// means supplying an IFontDisp implementation.
		/// </summary>
		[DispId(10)]
		public virtual extern IFontDisp Font { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [return: ComAliasName("stdole.IFontDisp")] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] [param: ComAliasName("stdole.IFontDisp")] set; }

		/// <summary>
		/// TokenStyles has no setter; styles are changed through the returned object, not by
		/// replacing it.
		/// </summary>
		[DispId(11)]
		public virtual extern IPiTokenStyles TokenStyles { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// The IDs from 101 on are numbered apart from the first eleven, and the COM object
		/// dispatches on those numbers, so they must stay as declared. SystemPythonPath is
		/// read-only, while InterpreterPythonPaths offers Add and Remove.
		/// </summary>
		[DispId(101)]
		public virtual extern string[] SystemPythonPath { [DispId(101), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] get; }

		[DispId(102)]
		public virtual extern IPiInterpreterPythonPaths InterpreterPythonPaths { [DispId(102), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(103)]
		public virtual extern uint OutputTextColor { [DispId(103), MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("stdole.OLE_COLOR")] get; [DispId(103), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		[DispId(104)]
		public virtual extern uint ErrorTextColor { [DispId(104), MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("stdole.OLE_COLOR")] get; [DispId(104), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }
	}

	/// <summary>
	/// Besides Count and Item, this string collection implements IEnumerable, so foreach works
	/// through GetEnumerator below.
	/// </summary>
	[Guid("54F92C17-767F-4C8B-89B0-B4F11F0E0BED")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class InterpreterPythonPathsClass : IPiInterpreterPythonPaths, InterpreterPythonPaths, IEnumerable
	{
		/// <summary>
		/// Item has DispId 4 although it is declared first, so the numbers must not be resequenced
		/// to follow declaration order.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string Item([In] int Index);

		[DispId(1)]
		public virtual extern int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// DispId -4 is the standard DISPID_NEWENUM. The COM side returns an IEnumVARIANT, the
		/// custom marshaler wraps it as an IEnumerator, and FRestricted hides the member from
		/// late-bound browsing.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie = "", MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();

		/// <summary>
		/// Add takes a path as a BSTR; Remove takes an index whose valid range is enforced by the
		/// COM object.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Add([In] [MarshalAs(UnmanagedType.BStr)] string NewVal);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Remove([In] int Index);
	}

	/// <summary>
	/// The control itself is flagged creatable and as a control. ComSourceInterfaces names its
	/// events interface, the double NUL ending that list, and the events below attach to that
	/// source.
	/// </summary>
	[Guid("68A44DD5-2A21-4D4A-88FA-4B9594A2C380")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	[ComSourceInterfaces("torneTec.PelveTro._IPiInteractiveInterpreterEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
	public class InteractiveInterpreterControlClass : IPiInteractiveInterpreterControl, InteractiveInterpreterControl, _IPiInteractiveInterpreterEvents_Event
	{
		[DispId(1)]
		public virtual extern IPiInterpreterSelection Selection { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// Optional values are compiled into each call site, so Select() with no arguments sends 1,
		/// 1, 0, 0; how a zero end row or column is read is up to the COM object.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IPiInterpreterSelection Select([In] int RowStart = 1, [In] int ColumnStart = 1, [In] int RowEnd = 0, [In] int ColumnEnd = 0);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool ImportScript([In] [MarshalAs(UnmanagedType.BStr)] string FileName);

		/// <summary>
		/// ImportScript and RunScript report their outcome as bool instead of throwing; omitted
		/// WorkingDirectory and Arguments are filled in at the call site.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool RunScript([In] [MarshalAs(UnmanagedType.BStr)] string FileName, [In] [MarshalAs(UnmanagedType.BStr)] string WorkingDirectory = "", [In] [MarshalAs(UnmanagedType.BStr)] string Arguments = "");

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ClearWindow();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ClearNamespace();

		[DispId(7)]
		public virtual extern IPiCommands CommandStack { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(8)]
		public virtual extern IPiPythonThreads Threads { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// Exec sends code and returns nothing, while Eval below returns a result.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Exec([In] [MarshalAs(UnmanagedType.BStr)] string ExecString);

		/// <summary>
		/// The result is marshaled as a VARIANT, so the object arrives as whatever managed type
		/// that VARIANT converts to, such as an int, a string or a COM object, and must be
		/// type-checked before casting.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object Eval([In] [MarshalAs(UnmanagedType.BStr)] string Code);

		[DispId(11)]
		public virtual extern IPiInterpreterProperties Properties { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// FindNext and FindPrevious take no search text, so the text they use comes from state
		/// held by the COM object.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IPiInterpreterSelection Find([In] [MarshalAs(UnmanagedType.BStr)] string bstrText, [In] int Options = 0);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IPiInterpreterSelection FindNext();

		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IPiInterpreterSelection FindPrevious();

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IPiInterpreterSelection SelectAll();

		/// <summary>
		/// Adding a handler to any of these events makes the runtime connect a sink to the COM
		/// object's connection point for the source interface, and removing the last handler
		/// disconnects it.
		/// </summary>
		public virtual extern event _IPiInteractiveInterpreterEvents_OnContextMenuEventHandler OnContextMenu;

		public virtual extern event _IPiInteractiveInterpreterEvents_OnFindDialogRequestedEventHandler OnFindDialogRequested;

		public virtual extern event _IPiInteractiveInterpreterEvents_OnMarginClickedEventHandler OnMarginClicked;

		public virtual extern event _IPiInteractiveInterpreterEvents_OnImportScriptEventHandler OnImportScript;

		public virtual extern event _IPiInteractiveInterpreterEvents_OnScriptImportedEventHandler OnScriptImported;

		public virtual extern event _IPiInteractiveInterpreterEvents_OnExecuteScriptEventHandler OnExecuteScript;

		public virtual extern event _IPiInteractiveInterpreterEvents_OnScriptExecutedEventHandler OnScriptExecuted;

		public virtual extern event _IPiInteractiveInterpreterEvents_OnCommandExecutedEventHandler OnCommandExecuted;

		public virtual extern event _IPiInteractiveInterpreterEvents_OnErrorLineClickedEventHandler OnErrorLineClicked;

		public virtual extern event _IPiInteractiveInterpreterEvents_OnOpenFileInEditorEventHandler OnOpenFileInEditor;

		public virtual extern event _IPiInteractiveInterpreterEvents_OnSetFocusEventHandler OnSetFocus;

		public virtual extern event _IPiInteractiveInterpreterEvents_OnKillFocusEventHandler OnKillFocus;

		public virtual extern event _IPiInteractiveInterpreterEvents_OnHelpRequiredEventHandler OnHelpRequired;

		public virtual extern event _IPiInteractiveInterpreterEvents_OnKeywordHelpRequiredEventHandler OnKeywordHelpRequired;
	}

	/// <summary>
	/// Calls on this dispatch-only interface go through IDispatch::Invoke by DispId, so the
	/// numbers, not the method names or order, link each method to the COM side.
	/// </summary>
	[Guid("FB784121-FE09-4A5C-A128-8CFB7C849525")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IPiInteractiveInterpreterAutomationEvents
	{
		/// <summary>
		/// ScriptExecuting and ScriptExecuted carry the same three strings, so a receiver can pair
		/// them by comparing those values; PreserveSig keeps each signature as declared.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void ScriptExecuting([MarshalAs(UnmanagedType.BStr)] string ScriptFullPath, [MarshalAs(UnmanagedType.BStr)] string WorkingDir, [MarshalAs(UnmanagedType.BStr)] string Arguments);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(2)]
		void ScriptExecuted([MarshalAs(UnmanagedType.BStr)] string ScriptFullPath, [MarshalAs(UnmanagedType.BStr)] string WorkingDir, [MarshalAs(UnmanagedType.BStr)] string Arguments);

		/// <summary>
		/// The failure notifications carry only the script path, so the working directory and
		/// arguments are not available with them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(3)]
		void ScriptExecutionFailed([MarshalAs(UnmanagedType.BStr)] string ScriptFullPath);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void ScriptImporting([MarshalAs(UnmanagedType.BStr)] string ScriptFullPath);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(5)]
		void ScriptImported([MarshalAs(UnmanagedType.BStr)] string ScriptFullPath);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void ScriptImportFailed([MarshalAs(UnmanagedType.BStr)] string ScriptFullPath);

		/// <summary>
		/// NamespaceCleared carries no arguments at all.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(7)]
		void NamespaceCleared();
	}
}
