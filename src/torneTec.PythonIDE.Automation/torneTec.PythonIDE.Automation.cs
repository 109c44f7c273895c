/*
 * Declares the COM interfaces through which .NET code drives the interactive interpreter control,
 * each with its IID, dispatch IDs and marshaling. IPiInteractiveInterpreterControl is the entry
 * point: its members take Python text and script paths and work on the window's text, and its
 * properties hand out the other objects. Those objects are a selection, the command stack of
 * linked IPiCommand entries, the Python threads and the settings, and the settings in turn give
 * token styles and extra Python paths. Every interface is dual, so C# calls go through the vtable
 * and late-bound callers go through IDispatch by DispId. Strings cross as BSTRs, lists as
 * SAFEARRAYs, and collections enumerate through DISPID_NEWENUM.
 */
using System.Runtime.InteropServices;
using System.Collections;
using stdole;
namespace torneTec.PythonIDE.Automation
{
	/// <summary>
	/// The Guid is the IID the runtime uses when it queries the COM object. Members of a
	/// [ComImport] interface map to vtable slots in declaration order, so reordering or inserting
	/// members in any interface here shifts every later call.
	/// </summary>
	[ComImport]
	[Guid("D7AFB1B3-54A5-453E-A930-9DA8A74EB170")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IPiCommand
	{
		/// <summary>
		/// The getters repeat the DispId so that late-bound callers reach the same member; the
		/// returned BSTR is copied into a string and then freed by the marshaler.
		/// </summary>
		[DispId(1)]
		string Text { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		/// Next and Previous walk the history from this entry; each returns an interface pointer
		/// wrapped in an RCW, or null for a null pointer.
		/// </summary>
		[DispId(2)]
		IPiCommand Next { [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(3)]
		IPiCommand Previous { [DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(4)]
		void Execute();
	}

	[ComImport]
	[Guid("DAA0DA9A-BE2C-422B-AC01-6D50C2F0B05B")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IPiCommands
	{
		[DispId(1)]
		int Count { [DispId(1)] get; }

		[DispId(2)]
		void Clear();

		[DispId(3)]
		IPiCommand First { [DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(4)]
		IPiCommand Last { [DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// Item is a method that takes an index, not a C# indexer, so callers write Item(n).
		/// </summary>
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPiCommand Item([In] int Index);

		/// <summary>
		/// Add reports success as a bool, which the COM marshaler converts from a VARIANT_BOOL.
		/// </summary>
		[DispId(6)]
		bool Add([In] [MarshalAs(UnmanagedType.BStr)] string Command);
	}

	/// <summary>
	/// The DispIds jump from 11 to 101, but only declaration order fixes the vtable slot, so a new
	/// property goes after ErrorTextColor whatever DispId it gets.
	/// </summary>
	[ComImport]
	[Guid("4DDEE8F0-DF62-4ECB-8DC1-29EB790A23FB")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IPiInterpreterProperties
	{
		[DispId(1)]
		bool AutoCompletion { [DispId(1)] get; [DispId(1)] set; }

		[DispId(2)]
		bool ShowTooltips { [DispId(2)] get; [DispId(2)] set; }

		[DispId(3)]
		bool HighlightBraceMatching { [DispId(3)] get; [DispId(3)] set; }

		[DispId(4)]
		bool ShowWhitespaces { [DispId(4)] get; [DispId(4)] set; }

		[DispId(5)]
		bool SpacesForTabs { [DispId(5)] get; [DispId(5)] set; }

		[DispId(6)]
		int TabWidth { [DispId(6)] get; [DispId(6)] set; }

		/// <summary>
		/// Both accessors marshal between string[] and a SAFEARRAY of BSTR.
		/// </summary>
		[DispId(7)]
		string[] Keywords { [DispId(7)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] get; [DispId(7)] [param: In] [param: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] set; }

		/// <summary>
		/// An OLE_COLOR travels as a 32-bit unsigned value laid out as a COLORREF, 0x00BBGGRR;
		/// ComAliasName only records the type library's name for it.
		/// </summary>
		[DispId(8)]
		uint TextColor { [DispId(8)] [return: ComAliasName("stdole.OLE_COLOR")] get; [DispId(8)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		[DispId(9)]
		uint BackgroundColor { [DispId(9)] [return: ComAliasName("stdole.OLE_COLOR")] get; [DispId(9)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		/// <summary>
		/// The font crosses as an IFontDisp interface pointer and can be read or replaced as a
		/// whole.
		/// </summary>
		[DispId(10)]
		IFontDisp Font { [DispId(10)] [return: MarshalAs(UnmanagedType.Interface)] [return: ComAliasName("stdole.IFontDisp")] get; [DispId(10)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] [param: ComAliasName("stdole.IFontDisp")] set; }

		/// <summary>
		/// Read-only: callers change styles through the items of the returned collection; they
		/// cannot replace the collection.
		/// </summary>
		[DispId(11)]
		IPiTokenStyles TokenStyles { [DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// Read-only array of strings; InterpreterPythonPaths below is the list that can be edited.
		/// </summary>
		[DispId(101)]
		string[] SystemPythonPath { [DispId(101)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] get; }

		[DispId(102)]
		IPiInterpreterPythonPaths InterpreterPythonPaths { [DispId(102)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(103)]
		uint OutputTextColor { [DispId(103)] [return: ComAliasName("stdole.OLE_COLOR")] get; [DispId(103)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		[DispId(104)]
		uint ErrorTextColor { [DispId(104)] [return: ComAliasName("stdole.OLE_COLOR")] get; [DispId(104)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }
	}

	/// <summary>
	/// The interface is both IEnumerable and a DISPID_NEWENUM (-4) member. The new GetEnumerator
	/// hides IEnumerable's, and the custom marshaler turns the IEnumVARIANT the object returns into
	/// an IEnumerator, which is what lets foreach work.
	/// </summary>
	[ComImport]
	[Guid("181A785C-D040-4E71-B538-8D0C60B5C52D")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IPiInterpreterPythonPaths : IEnumerable
	{
		/// <summary>
		/// Item is declared first although its DispId is 4, so it takes this interface's first
		/// vtable slot after those of IUnknown and IDispatch.
		/// </summary>
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string Item([In] int Index);

		[DispId(1)]
		int Count { [DispId(1)] get; }

		/// <summary>
		/// FRestricted hides the member from macro languages that read the type library; .NET
		/// callers still reach it through IEnumerable.
		/// </summary>
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie = "", MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[DispId(2)]
		void Add([In] [MarshalAs(UnmanagedType.BStr)] string NewVal);

		/// <summary>
		/// Remove takes a position, not the path string.
		/// </summary>
		[DispId(3)]
		void Remove([In] int Index);
	}

	/// <summary>
	/// FControl marks this type library entry as belonging to an ActiveX control; every other
	/// interface in this file is reached from here.
	/// </summary>
	[ComImport]
	[Guid("A1967B1A-9EC4-4920-AC11-381FAEE09208")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FControl)]
	public interface IPiInteractiveInterpreterControl
	{
		[DispId(1)]
		IPiInterpreterSelection Selection { [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// The default values are part of the interop signature, so callers may drop trailing
		/// arguments: Select(2, 1, 2) passes ColumnEnd 0.
		/// </summary>
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPiInterpreterSelection Select([In] int RowStart = 1, [In] int ColumnStart = 1, [In] int RowEnd = 0, [In] int ColumnEnd = 0);

		[DispId(3)]
		bool ImportScript([In] [MarshalAs(UnmanagedType.BStr)] string FileName);

		/// <summary>
		/// WorkingDirectory and Arguments default to empty strings, so RunScript(name) alone is a
		/// complete call.
		/// </summary>
		[DispId(4)]
		bool RunScript([In] [MarshalAs(UnmanagedType.BStr)] string FileName, [In] [MarshalAs(UnmanagedType.BStr)] string WorkingDirectory = "", [In] [MarshalAs(UnmanagedType.BStr)] string Arguments = "");

		[DispId(5)]
		void ClearWindow();

		[DispId(6)]
		void ClearNamespace();

		[DispId(7)]
		IPiCommands CommandStack { [DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(8)]
		IPiPythonThreads Threads { [DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(9)]
		void Exec([In] [MarshalAs(UnmanagedType.BStr)] string ExecString);

		/// <summary>
		/// UnmanagedType.Struct on an object return means VARIANT, so Eval's result arrives boxed
		/// as an int, a string or whatever else the VARIANT holds, and as null for VT_EMPTY.
		/// </summary>
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object Eval([In] [MarshalAs(UnmanagedType.BStr)] string Code);

		[DispId(11)]
		IPiInterpreterProperties Properties { [DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// Options is a plain int whose bits are not defined here; 0 is passed when it is omitted.
		/// </summary>
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPiInterpreterSelection Find([In] [MarshalAs(UnmanagedType.BStr)] string bstrText, [In] int Options = 0);

		[DispId(13)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPiInterpreterSelection FindNext();

		[DispId(14)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPiInterpreterSelection FindPrevious();

		[DispId(15)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPiInterpreterSelection SelectAll();
	}

	/// <summary>
	/// A selection reports its bounds both as rows and columns and as SelectionStart and
	/// SelectionEnd; Text is its only settable member.
	/// </summary>
	[ComImport]
	[Guid("3F2CA82A-EFED-46A6-8F07-7C97E56557BF")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IPiInterpreterSelection
	{
		[DispId(1)]
		void Cut();

		[DispId(2)]
		void Copy();

		[DispId(3)]
		void Paste();

		[DispId(4)]
		void Delete();

		[DispId(5)]
		string Text { [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(6)]
		bool Rectangular { [DispId(6)] get; }

		[DispId(7)]
		bool IsEmpty { [DispId(7)] get; }

		[DispId(8)]
		int RowStart { [DispId(8)] get; }

		[DispId(9)]
		int ColumnStart { [DispId(9)] get; }

		[DispId(10)]
		int RowEnd { [DispId(10)] get; }

		[DispId(11)]
		int ColumnEnd { [DispId(11)] get; }

		[DispId(12)]
		int SelectionStart { [DispId(12)] get; }

		[DispId(13)]
		int SelectionEnd { [DispId(13)] get; }
	}

	/// <summary>
	/// Colours, bold and italic can be set; Name can only be read.
	/// </summary>
	[ComImport]
	[Guid("86444542-EDD7-446F-AAC0-CF799B6A4BC0")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IPiTokenStyle
	{
		[DispId(1)]
		string Name { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(2)]
		uint TextColor { [DispId(2)] [return: ComAliasName("stdole.OLE_COLOR")] get; [DispId(2)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		[DispId(3)]
		uint BackgroundColor { [DispId(3)] [return: ComAliasName("stdole.OLE_COLOR")] get; [DispId(3)] [param: In] [param: ComAliasName("stdole.OLE_COLOR")] set; }

		[DispId(4)]
		bool Bold { [DispId(4)] get; [DispId(4)] [param: In] set; }

		[DispId(5)]
		bool Italic { [DispId(5)] get; [DispId(5)] [param: In] set; }
	}

	/// <summary>
	/// Uses the same enumeration pattern as IPiInterpreterPythonPaths, but with no Add or Remove,
	/// so callers cannot change which styles exist.
	/// </summary>
	[ComImport]
	[Guid("25A4394F-4884-4839-8A19-4FEB27F99760")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IPiTokenStyles : IEnumerable
	{
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPiTokenStyle Item([In] int Index);

		[DispId(1)]
		int Count { [DispId(1)] get; }

		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}

	/// <summary>
	/// IDs is marshaled from a SAFEARRAY of VT_I4 into an int[], and Stop takes one of those
	/// values.
	/// </summary>
	[ComImport]
	[Guid("3A0ED500-2505-4D9A-AD57-332633D0BED0")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IPiPythonThreads
	{
		[DispId(1)]
		void StopAll();

		[DispId(2)]
		int[] IDs { [DispId(2)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] get; }

		[DispId(3)]
		void Stop([In] int ID);

		[DispId(4)]
		int Count { [DispId(4)] get; }

		[DispId(5)]
		int MainThreadID { [DispId(5)] get; }
	}
}
