/*
 * Receives callbacks of the _IPiInteractiveInterpreterEvents interface and forwards each one to a
 * matching public delegate field, so code holding the helper handles only the events whose fields
 * it assigns. Every method first checks its field for null: with no delegate set, a bool callback
 * returns false and a void callback does nothing. The constructor leaves all fields empty, so
 * handlers must be assigned after construction for any event to reach them.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace torneTec.PelveTro
{
	/// <summary>
	/// ClassInterfaceType.None stops COM from generating a class interface, so callers reach the
	/// object only through the implemented events interface; FHidden hides the type in type-library
	/// browsers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IPiInteractiveInterpreterEvents_SinkHelper : _IPiInteractiveInterpreterEvents
	{
		#region Member variables
		/// <summary>
		/// Starts at zero and is not read by any method here; being public, code outside the class
		/// can store and read it.
		/// </summary>
		public int                                                        m_dwCookie;
		/// <summary>
		/// Each delegate field is public and starts null; assigning one turns on forwarding for its
		/// event, and += on it builds a multicast handler.
		/// </summary>
		public _IPiInteractiveInterpreterEvents_OnContextMenuEventHandler m_OnContextMenuDelegate;
		public _IPiInteractiveInterpreterEvents_OnFindDialogRequestedEventHandler m_OnFindDialogRequestedDelegate;
		public _IPiInteractiveInterpreterEvents_OnMarginClickedEventHandler m_OnMarginClickedDelegate;
		public _IPiInteractiveInterpreterEvents_OnImportScriptEventHandler m_OnImportScriptDelegate;
		public _IPiInteractiveInterpreterEvents_OnScriptImportedEventHandler m_OnScriptImportedDelegate;
		public _IPiInteractiveInterpreterEvents_OnExecuteScriptEventHandler m_OnExecuteScriptDelegate;
		public _IPiInteractiveInterpreterEvents_OnScriptExecutedEventHandler m_OnScriptExecutedDelegate;
		public _IPiInteractiveInterpreterEvents_OnCommandExecutedEventHandler m_OnCommandExecutedDelegate;
		public _IPiInteractiveInterpreterEvents_OnErrorLineClickedEventHandler m_OnErrorLineClickedDelegate;
		public _IPiInteractiveInterpreterEvents_OnOpenFileInEditorEventHandler m_OnOpenFileInEditorDelegate;
		public _IPiInteractiveInterpreterEvents_OnSetFocusEventHandler m_OnSetFocusDelegate;
		public _IPiInteractiveInterpreterEvents_OnKillFocusEventHandler m_OnKillFocusDelegate;
		public _IPiInteractiveInterpreterEvents_OnHelpRequiredEventHandler m_OnHelpRequiredDelegate;
		public _IPiInteractiveInterpreterEvents_OnKeywordHelpRequiredEventHandler m_OnKeywordHelpRequiredDelegate;
		#endregion
		#region Constructors
			/// <summary>
			/// Internal, so only code in this assembly can create the helper; the explicit null and
			/// zero assignments match the field defaults.
			/// </summary>
			internal _IPiInteractiveInterpreterEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnContextMenuDelegate = null;
			m_OnFindDialogRequestedDelegate = null;
			m_OnMarginClickedDelegate = null;
			m_OnImportScriptDelegate = null;
			m_OnScriptImportedDelegate = null;
			m_OnExecuteScriptDelegate = null;
			m_OnScriptExecutedDelegate = null;
			m_OnCommandExecutedDelegate = null;
			m_OnErrorLineClickedDelegate = null;
			m_OnOpenFileInEditorDelegate = null;
			m_OnSetFocusDelegate = null;
			m_OnKillFocusDelegate = null;
			m_OnHelpRequiredDelegate = null;
			m_OnKeywordHelpRequiredDelegate = null;
		}
		#endregion

		#region _IPiInteractiveInterpreterEvents Members
		
		/// <summary>
		/// With a multicast delegate, the value returned is that of the last handler invoked; with
		/// none assigned, a call such as (10, 20) returns false.
		/// </summary>
		public bool OnContextMenu(int x, int y)
		{
			if (m_OnContextMenuDelegate != null)
				return m_OnContextMenuDelegate(x, y);
			return false;
		}

		public bool OnFindDialogRequested()
		{
			if (m_OnFindDialogRequestedDelegate != null)
				return m_OnFindDialogRequestedDelegate();
			return false;
		}

		public bool OnMarginClicked(int Row, int Column)
		{
			if (m_OnMarginClickedDelegate != null)
				return m_OnMarginClickedDelegate(Row, Column);
			return false;
		}

		/// <summary>
		/// Void callbacks pass their arguments through unchanged, so the delegate gets the same
		/// DialogInitialization object the caller sent.
		/// </summary>
		public void OnImportScript(object DialogInitialization)
		{
			if (m_OnImportScriptDelegate != null)
				m_OnImportScriptDelegate(DialogInitialization);
		}

		public void OnScriptImported(string PathName, int Success)
		{
			if (m_OnScriptImportedDelegate != null)
				m_OnScriptImportedDelegate(PathName, Success);
		}

		public void OnExecuteScript(object DialogInitialization)
		{
			if (m_OnExecuteScriptDelegate != null)
				m_OnExecuteScriptDelegate(DialogInitialization);
		}

		public void OnScriptExecuted(string PathName, int Success)
		{
			if (m_OnScriptExecutedDelegate != null)
				m_OnScriptExecutedDelegate(PathName, Success);
		}

		public void OnCommandExecuted(int Command, int Success)
		{
			if (m_OnCommandExecutedDelegate != null)
				m_OnCommandExecutedDelegate(Command, Success);
		}

		public void OnErrorLineClicked(string FileName, int Line, int Column)
		{
			if (m_OnErrorLineClickedDelegate != null)
				m_OnErrorLineClickedDelegate(FileName, Line, Column);
		}

		public void OnOpenFileInEditor(string FileName)
		{
			if (m_OnOpenFileInEditorDelegate != null)
				m_OnOpenFileInEditorDelegate(FileName);
		}

		public void OnSetFocus()
		{
			if (m_OnSetFocusDelegate != null)
				m_OnSetFocusDelegate();
		}

		public void OnKillFocus()
		{
			if (m_OnKillFocusDelegate != null)
				m_OnKillFocusDelegate();
		}

		/// <summary>
		/// uiType is forwarded as received; nothing in this class gives it a meaning.
		/// </summary>
		public void OnHelpRequired(uint uiType)
		{
			if (m_OnHelpRequiredDelegate != null)
				m_OnHelpRequiredDelegate(uiType);
		}

		public void OnKeywordHelpRequired(string Keyword)
		{
			if (m_OnKeywordHelpRequiredDelegate != null)
				m_OnKeywordHelpRequiredDelegate(Keyword);
		}

		#endregion
	}
}
