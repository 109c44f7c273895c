/*
 * Implements the events of _IPiInteractiveInterpreterEvents_Event for the event provider and tears
 * down its COM connection. Each of the fourteen events forwards its add and remove accessors to
 * the class's add_ and remove_ methods of the same name, so subscribing through the interface and
 * calling those methods share one path. Finalize works on the same state, the connection point and
 * the list of sink helpers with their cookies, under a lock on the provider object, and unadvises
 * the helpers before it releases the connection point.
 */
namespace torneTec.PelveTro
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;
    sealed internal partial class _IPiInteractiveInterpreterEvents_EventProvider
    {
        /// <summary>
        /// Because this is an explicit implementation, the event exists only on an
        /// _IPiInteractiveInterpreterEvents_Event reference, which is how Program.cs subscribes;
        /// the same forwarding repeats for every event below.
        /// </summary>
        event _IPiInteractiveInterpreterEvents_OnContextMenuEventHandler _IPiInteractiveInterpreterEvents_Event.OnContextMenu
        {
            add { this.add_OnContextMenu(value); }
            remove { this.remove_OnContextMenu(value); }
        }

        event _IPiInteractiveInterpreterEvents_OnFindDialogRequestedEventHandler _IPiInteractiveInterpreterEvents_Event.OnFindDialogRequested
        {
            add { this.add_OnFindDialogRequested(value); }
            remove { this.remove_OnFindDialogRequested(value); }
        }

        event _IPiInteractiveInterpreterEvents_OnMarginClickedEventHandler _IPiInteractiveInterpreterEvents_Event.OnMarginClicked
        {
            add { this.add_OnMarginClicked(value); }
            remove { this.remove_OnMarginClicked(value); }
        }

        event _IPiInteractiveInterpreterEvents_OnImportScriptEventHandler _IPiInteractiveInterpreterEvents_Event.OnImportScript
        {
            add { this.add_OnImportScript(value); }
            remove { this.remove_OnImportScript(value); }
        }

        event _IPiInteractiveInterpreterEvents_OnScriptImportedEventHandler _IPiInteractiveInterpreterEvents_Event.OnScriptImported
        {
            add { this.add_OnScriptImported(value); }
            remove { this.remove_OnScriptImported(value); }
        }

        event _IPiInteractiveInterpreterEvents_OnExecuteScriptEventHandler _IPiInteractiveInterpreterEvents_Event.OnExecuteScript
        {
            add { this.add_OnExecuteScript(value); }
            remove { this.remove_OnExecuteScript(value); }
        }

        event _IPiInteractiveInterpreterEvents_OnScriptExecutedEventHandler _IPiInteractiveInterpreterEvents_Event.OnScriptExecuted
        {
            add { this.add_OnScriptExecuted(value); }
            remove { this.remove_OnScriptExecuted(value); }
        }

        event _IPiInteractiveInterpreterEvents_OnCommandExecutedEventHandler _IPiInteractiveInterpreterEvents_Event.OnCommandExecuted
        {
            add { this.add_OnCommandExecuted(value); }
            remove { this.remove_OnCommandExecuted(value); }
        }

        event _IPiInteractiveInterpreterEvents_OnErrorLineClickedEventHandler _IPiInteractiveInterpreterEvents_Event.OnErrorLineClicked
        {
            add { this.add_OnErrorLineClicked(value); }
            remove { this.remove_OnErrorLineClicked(value); }
        }

        event _IPiInteractiveInterpreterEvents_OnOpenFileInEditorEventHandler _IPiInteractiveInterpreterEvents_Event.OnOpenFileInEditor
        {
            add { this.add_OnOpenFileInEditor(value); }
            remove { this.remove_OnOpenFileInEditor(value); }
        }

        event _IPiInteractiveInterpreterEvents_OnSetFocusEventHandler _IPiInteractiveInterpreterEvents_Event.OnSetFocus
        {
            add { this.add_OnSetFocus(value); }
            remove { this.remove_OnSetFocus(value); }
        }

        event _IPiInteractiveInterpreterEvents_OnKillFocusEventHandler _IPiInteractiveInterpreterEvents_Event.OnKillFocus
        {
            add { this.add_OnKillFocus(value); }
            remove { this.remove_OnKillFocus(value); }
        }

        event _IPiInteractiveInterpreterEvents_OnHelpRequiredEventHandler _IPiInteractiveInterpreterEvents_Event.OnHelpRequired
        {
            add { this.add_OnHelpRequired(value); }
            remove { this.remove_OnHelpRequired(value); }
        }

        event _IPiInteractiveInterpreterEvents_OnKeywordHelpRequiredEventHandler _IPiInteractiveInterpreterEvents_Event.OnKeywordHelpRequired
        {
            add { this.add_OnKeywordHelpRequired(value); }
            remove { this.remove_OnKeywordHelpRequired(value); }
        }

        /// <summary>
        /// Can be called more than once: the first call clears the connection point, and later
        /// calls find it null and do nothing.
        /// </summary>
        public void Finalize()
        {
            // Monitor.Enter with a ref flag sets lockTaken only once the lock is held, so the
            // finally block exits the monitor only when it was really entered.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // The connection point is null when nothing was ever connected or an earlier call
                // already tore down; it is cleared together with the helper list, so this test
                // also guards the list.
                if (this.m_ConnectionPoint != null)
                {
                    // The count is read once before the loop, and each element is cast to the sink
                    // helper type, so any other kind of element throws InvalidCastException.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IPiInteractiveInterpreterEvents_SinkHelper helper = (_IPiInteractiveInterpreterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Each helper carries the cookie that its Advise returned. If an Unadvise
                        // throws, the exception leaves the method after the lock is released, and
                        // the remaining helpers, the connection point and both fields stay as they
                        // were.
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Decrements the RCW's reference count; at zero the runtime releases its COM
                    // pointer instead of waiting for garbage collection.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    // The list is nulled along with the connection point, so nothing can reach the
                    // stale cookies afterwards.
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    // Runs only when the lock was acquired, even if the body threw.
                    Monitor.Exit(this);
                }
            }
        }
    }
}
