/*
 * Exposes the interactive interpreter control's COM event source as fourteen ordinary .NET events
 * that callers subscribe to with += and -=. ComEventInterface names the source interface and the
 * provider type. When a handler is added or removed, the runtime forwards that call to the
 * provider, which handles the subscription with the COM object. FHidden and ComVisible(false) keep
 * this managed-only view out of what COM clients see.
 */
namespace torneTec.PelveTro
{
    using System.Runtime.InteropServices;

    [ComEventInterface(typeof(_IPiInteractiveInterpreterEvents), typeof(_IPiInteractiveInterpreterEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IPiInteractiveInterpreterEvents_Event
    {
        event _IPiInteractiveInterpreterEvents_OnContextMenuEventHandler OnContextMenu;
        event _IPiInteractiveInterpreterEvents_OnFindDialogRequestedEventHandler OnFindDialogRequested;
        event _IPiInteractiveInterpreterEvents_OnMarginClickedEventHandler OnMarginClicked;
        event _IPiInteractiveInterpreterEvents_OnImportScriptEventHandler OnImportScript;
        event _IPiInteractiveInterpreterEvents_OnScriptImportedEventHandler OnScriptImported;
        event _IPiInteractiveInterpreterEvents_OnExecuteScriptEventHandler OnExecuteScript;
        event _IPiInteractiveInterpreterEvents_OnScriptExecutedEventHandler OnScriptExecuted;
        event _IPiInteractiveInterpreterEvents_OnCommandExecutedEventHandler OnCommandExecuted;
        event _IPiInteractiveInterpreterEvents_OnErrorLineClickedEventHandler OnErrorLineClicked;
        event _IPiInteractiveInterpreterEvents_OnOpenFileInEditorEventHandler OnOpenFileInEditor;
        event _IPiInteractiveInterpreterEvents_OnSetFocusEventHandler OnSetFocus;
        event _IPiInteractiveInterpreterEvents_OnKillFocusEventHandler OnKillFocus;
        event _IPiInteractiveInterpreterEvents_OnHelpRequiredEventHandler OnHelpRequired;
        event _IPiInteractiveInterpreterEvents_OnKeywordHelpRequiredEventHandler OnKeywordHelpRequired;
    }
}
