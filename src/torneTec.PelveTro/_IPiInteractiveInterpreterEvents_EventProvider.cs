/*
 * Connects .NET delegate handlers to a COM connection point for the
 * _IPiInteractiveInterpreterEvents interface. Each handler added for one of the interpreter events
 * gets its own sink helper object. That helper is advised on the connection point and kept in one
 * list shared by all events until a matching remove takes it out. Init looks up the connection
 * point on the first add and again on any add after the last helper of any event was removed,
 * which releases the connection point. All add and remove methods take a monitor lock on the
 * provider instance, so the helper list, the connection point field and the cookies change
 * together. The container itself is held only through a weak reference set in the constructor.
 */
namespace torneTec.PelveTro
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;
    sealed internal partial class _IPiInteractiveInterpreterEvents_EventProvider : _IPiInteractiveInterpreterEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak reference to the container passed to the constructor. Init reads its Target each
        /// time the connection point has to be looked up, so the container must still be reachable
        /// whenever a handler is added while no connection point is held.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Sink helpers for every event kind together, one per successful add, in the order added.
        /// It is null before the first add and again after the last helper is removed; the remove
        /// methods treat null as "nothing registered".
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point for the events interface. Null means it has not been looked up yet or
        /// was released by the last removal; every add method tests this to decide whether to call
        /// Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the connection point whose interface id is the GUID of
        /// _IPiInteractiveInterpreterEvents and starts a fresh, empty helper list. Callers reach it
        /// only while holding the lock and only when m_ConnectionPoint is null. The two fields are
        /// therefore always set and cleared as a pair.
        /// </summary>
        private void Init()
        {
            // Initialized to null only because it is passed as an out argument;
            // FindConnectionPoint supplies the real value.
            IConnectionPoint pcp = null;
            Guid riid = typeof(_IPiInteractiveInterpreterEvents).GUID;
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out pcp);
            this.m_ConnectionPoint = pcp;
            // Set after the connection point, so if FindConnectionPoint throws, the list stays as
            // it was and the add method never reaches Advise.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Adds one context-menu handler. It creates a new helper, advises it on the connection
        /// point, stores the delegate in the helper's context-menu slot and appends the helper to
        /// the shared list. Adding the same delegate twice creates two helpers and two separate
        /// connections, so the handler is then invoked twice per event.
        /// </summary>
        public void add_OnContextMenu(_IPiInteractiveInterpreterEvents_OnContextMenuEventHandler Delegate)
        {
            // Monitor.Enter sets lockTaken only once the lock is really held. The finally block
            // therefore calls Monitor.Exit only when there is a lock to release, even if Enter
            // itself is interrupted.
            bool lockTaken = false;
            try
            {
                _IPiInteractiveInterpreterEvents_SinkHelper helper;
                Monitor.Enter(this, ref lockTaken);
                // True for the very first handler of any event, or for the first handler after
                // every helper was removed and the connection point released.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IPiInteractiveInterpreterEvents_SinkHelper();
                // Advise runs before the helper is stored anywhere. If it throws, the helper never
                // enters the list, so there is no cookie to undo. On success the cookie written
                // into helper.m_dwCookie is the only key remove can later pass to Unadvise.
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                // The delegate is set after Advise has connected the helper; only the context-menu
                // slot is filled, and the helper's other delegate slots stay null.
                helper.m_OnContextMenuDelegate = Delegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Undoes one context-menu add. It scans the shared list from the front for the first
        /// helper whose context-menu delegate equals the argument, removes it and unadvises its
        /// cookie. A delegate that was never added matches nothing, and the call then changes
        /// nothing.
        /// </summary>
        public void remove_OnContextMenu(_IPiInteractiveInterpreterEvents_OnContextMenuEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // Null when no handler was ever added or the last one was removed; the method then
                // just releases the lock.
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read once before the loop. That is sound only because the loop
                    // breaks right after its single RemoveAt, so no index is used after the list
                    // shrinks.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IPiInteractiveInterpreterEvents_SinkHelper helper = (_IPiInteractiveInterpreterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Helpers created for other events have null in this slot and are skipped.
                        // Delegate equality compares target and method, so a separately created
                        // delegate for the same method on the same object still matches.
                        if ((helper.m_OnContextMenuDelegate != null) && helper.m_OnContextMenuDelegate.Equals(Delegate))
                        {
                            // The helper leaves the list before Unadvise is called. If Unadvise
                            // throws, the helper is already gone, and the connection point and
                            // list fields are left as they are.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before the removal, so count <= 1 means the list
                            // is now empty. For example, with one context-menu helper and one
                            // focus helper, count is 2; removing the context-menu one keeps the
                            // connection point. Removing the focus helper later sees count 1 and
                            // releases it.
                            if (count <= 1)
                            {
                                // Drops the runtime callable wrapper's reference to the COM
                                // connection point. Nulling both fields afterwards puts the
                                // provider back in its starting state, so the next add calls Init
                                // again.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a find-dialog handler the same way as the context-menu add, filling only the
        /// helper's find-dialog slot. The new helper joins the same list and the same connection
        /// point as the helpers of every other event.
        /// </summary>
        public void add_OnFindDialogRequested(_IPiInteractiveInterpreterEvents_OnFindDialogRequestedEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                _IPiInteractiveInterpreterEvents_SinkHelper helper;
                // The lock object is the provider instance itself. Adds and removes for all events
                // in this class therefore run one at a time, and no add can see a half-released
                // connection point.
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IPiInteractiveInterpreterEvents_SinkHelper();
                // Each add opens its own connection, so the connection point has as many advised
                // sinks from this provider as the list has entries. For example, three adds give
                // three cookies.
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_OnFindDialogRequestedDelegate = Delegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first find-dialog helper whose delegate equals the argument. If the same
        /// delegate was added twice, the second registration stays until a second remove call.
        /// </summary>
        public void remove_OnFindDialogRequested(_IPiInteractiveInterpreterEvents_OnFindDialogRequestedEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // The null test also covers removes that come after the connection point was
                // released by the removal of the last helper.
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IPiInteractiveInterpreterEvents_SinkHelper helper = (_IPiInteractiveInterpreterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Only helpers whose find-dialog slot is set can match, so a delegate
                        // added to another event is never removed through this method.
                        if ((helper.m_OnFindDialogRequestedDelegate != null) && helper.m_OnFindDialogRequestedDelegate.Equals(Delegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The threshold counts helpers of every event kind. For example, with
                            // three context-menu helpers and one find-dialog helper, count is 4
                            // when the find-dialog helper goes, and the connection point stays for
                            // the other three.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a margin-click handler on its own helper. When no connection point is held it
        /// first runs Init, which also replaces the helper list with a new empty one.
        /// </summary>
        public void add_OnMarginClicked(_IPiInteractiveInterpreterEvents_OnMarginClickedEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                _IPiInteractiveInterpreterEvents_SinkHelper helper;
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IPiInteractiveInterpreterEvents_SinkHelper();
                // The out argument writes the cookie straight into the helper's field, so the
                // cookie and its helper are never stored apart.
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_OnMarginClickedDelegate = Delegate;
                // Appending keeps insertion order, and remove scans from index 0. The earliest
                // matching registration is therefore always the one removed first.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one margin-click registration by delegate equality. At most one helper is
        /// dropped per call, because the loop breaks on the first match.
        /// </summary>
        public void remove_OnMarginClicked(_IPiInteractiveInterpreterEvents_OnMarginClickedEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IPiInteractiveInterpreterEvents_SinkHelper helper = (_IPiInteractiveInterpreterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // The null check comes first, so Equals is called only on a stored
                        // delegate and never on a null slot.
                        if ((helper.m_OnMarginClickedDelegate != null) && helper.m_OnMarginClickedDelegate.Equals(Delegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: a single margin-click helper gives count 1. The connection
                            // point is released and both fields return to null.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers an import-script handler. Its helper holds this delegate in the import-script
        /// slot only, and Advise connects it before it is recorded in the list.
        /// </summary>
        public void add_OnImportScript(_IPiInteractiveInterpreterEvents_OnImportScriptEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                _IPiInteractiveInterpreterEvents_SinkHelper helper;
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IPiInteractiveInterpreterEvents_SinkHelper();
                // If the container or connection point rejects the sink here, the exception
                // propagates after the finally block releases the lock. The list is then
                // unchanged.
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_OnImportScriptDelegate = Delegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first import-script helper whose delegate equals the argument and
        /// disconnects it with the cookie stored at add time.
        /// </summary>
        public void remove_OnImportScript(_IPiInteractiveInterpreterEvents_OnImportScriptEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IPiInteractiveInterpreterEvents_SinkHelper helper = (_IPiInteractiveInterpreterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnImportScriptDelegate != null) && helper.m_OnImportScriptDelegate.Equals(Delegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie comes from the helper just removed, so only that helper's
                            // connection is torn down; other helpers keep their own connections.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a script-imported handler with the same steps: lazy lookup, new helper,
        /// Advise, fill the script-imported slot, append.
        /// </summary>
        public void add_OnScriptImported(_IPiInteractiveInterpreterEvents_OnScriptImportedEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                _IPiInteractiveInterpreterEvents_SinkHelper helper;
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IPiInteractiveInterpreterEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                // The slot is filled after Advise returns. The helper is not yet in the list at
                // that point, and the lock is still held.
                helper.m_OnScriptImportedDelegate = Delegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one script-imported registration. Other event kinds' helpers in the same list
        /// are passed over because their script-imported slot is null.
        /// </summary>
        public void remove_OnScriptImported(_IPiInteractiveInterpreterEvents_OnScriptImportedEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IPiInteractiveInterpreterEvents_SinkHelper helper = (_IPiInteractiveInterpreterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnScriptImportedDelegate != null) && helper.m_OnScriptImportedDelegate.Equals(Delegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // For example, two script-imported helpers and nothing else give count
                            // 2 on the first remove, so nothing is released. The second remove
                            // sees count 1 and releases the connection point.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers an execute-script handler. A fresh helper and cookie are created for every
        /// call, even when an equal delegate is already registered.
        /// </summary>
        public void add_OnExecuteScript(_IPiInteractiveInterpreterEvents_OnExecuteScriptEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                _IPiInteractiveInterpreterEvents_SinkHelper helper;
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IPiInteractiveInterpreterEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                // Only this slot is set, which later lets remove_OnExecuteScript find the helper
                // by delegate.
                helper.m_OnExecuteScriptDelegate = Delegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the earliest execute-script helper whose delegate equals the argument. If there
        /// is none, the list and connection point are left untouched.
        /// </summary>
        public void remove_OnExecuteScript(_IPiInteractiveInterpreterEvents_OnExecuteScriptEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IPiInteractiveInterpreterEvents_SinkHelper helper = (_IPiInteractiveInterpreterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnExecuteScriptDelegate != null) && helper.m_OnExecuteScriptDelegate.Equals(Delegate))
                        {
                            // RemoveAt shifts later helpers down one place. That is harmless
                            // because the loop stops right after this match.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a script-executed handler under the instance lock. The connection point is
        /// looked up here only if no handler of any event is currently registered.
        /// </summary>
        public void add_OnScriptExecuted(_IPiInteractiveInterpreterEvents_OnScriptExecutedEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                _IPiInteractiveInterpreterEvents_SinkHelper helper;
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IPiInteractiveInterpreterEvents_SinkHelper();
                // Advise must finish before the helper is appended, so every helper in the list
                // carries a valid cookie for Unadvise.
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_OnScriptExecutedDelegate = Delegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one script-executed registration and, if it was the last helper of any kind,
        /// releases the connection point.
        /// </summary>
        public void remove_OnScriptExecuted(_IPiInteractiveInterpreterEvents_OnScriptExecutedEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IPiInteractiveInterpreterEvents_SinkHelper helper = (_IPiInteractiveInterpreterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnScriptExecutedDelegate != null) && helper.m_OnScriptExecutedDelegate.Equals(Delegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count includes helpers of all events. A lone script-executed helper
                            // among five others gives count 6, so nothing is released.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a command-executed handler. This add and the other add methods differ only in
        /// which delegate slot of the helper they fill.
        /// </summary>
        public void add_OnCommandExecuted(_IPiInteractiveInterpreterEvents_OnCommandExecutedEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                _IPiInteractiveInterpreterEvents_SinkHelper helper;
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IPiInteractiveInterpreterEvents_SinkHelper();
                // A failure here leaves m_ConnectionPoint set even when Init has just run, so the
                // next add skips Init and reuses it.
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_OnCommandExecutedDelegate = Delegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first command-executed helper whose delegate equals the argument; matching
        /// uses delegate equality, not reference identity of the delegate object.
        /// </summary>
        public void remove_OnCommandExecuted(_IPiInteractiveInterpreterEvents_OnCommandExecutedEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IPiInteractiveInterpreterEvents_SinkHelper helper = (_IPiInteractiveInterpreterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnCommandExecutedDelegate != null) && helper.m_OnCommandExecutedDelegate.Equals(Delegate))
                        {
                            // The helper is taken out of the shared list first, so other threads
                            // waiting on the lock never see it in the list after this call
                            // returns.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers an error-line-click handler on a new helper connected through its own Advise
        /// call.
        /// </summary>
        public void add_OnErrorLineClicked(_IPiInteractiveInterpreterEvents_OnErrorLineClickedEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                _IPiInteractiveInterpreterEvents_SinkHelper helper;
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IPiInteractiveInterpreterEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                // The helper's other delegate slots stay null, which keeps the other remove
                // methods from matching it.
                helper.m_OnErrorLineClickedDelegate = Delegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one error-line-click registration. Calling it again with the same delegate
        /// removes the next equal registration, if there is one.
        /// </summary>
        public void remove_OnErrorLineClicked(_IPiInteractiveInterpreterEvents_OnErrorLineClickedEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IPiInteractiveInterpreterEvents_SinkHelper helper = (_IPiInteractiveInterpreterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnErrorLineClickedDelegate != null) && helper.m_OnErrorLineClickedDelegate.Equals(Delegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The test uses count taken before the removal: count 1 means the list
                            // held only this helper, and the connection point is released.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers an open-file-in-editor handler. If the connection point was released earlier,
        /// Init looks it up again through the weak reference.
        /// </summary>
        public void add_OnOpenFileInEditor(_IPiInteractiveInterpreterEvents_OnOpenFileInEditorEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                _IPiInteractiveInterpreterEvents_SinkHelper helper;
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IPiInteractiveInterpreterEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                // Storing the delegate after Advise means a failed Advise leaves no helper that
                // refers to this delegate.
                helper.m_OnOpenFileInEditorDelegate = Delegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first open-file-in-editor helper whose delegate equals the argument and
        /// unadvises it.
        /// </summary>
        public void remove_OnOpenFileInEditor(_IPiInteractiveInterpreterEvents_OnOpenFileInEditorEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IPiInteractiveInterpreterEvents_SinkHelper helper = (_IPiInteractiveInterpreterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnOpenFileInEditorDelegate != null) && helper.m_OnOpenFileInEditorDelegate.Equals(Delegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise ends only this helper's connection. The connection point
                            // object itself stays held until the list is empty.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a set-focus handler by advising a dedicated helper and appending it to the
        /// shared list.
        /// </summary>
        public void add_OnSetFocus(_IPiInteractiveInterpreterEvents_OnSetFocusEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                _IPiInteractiveInterpreterEvents_SinkHelper helper;
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IPiInteractiveInterpreterEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                // Like every add method, this one fills exactly one delegate slot per helper.
                helper.m_OnSetFocusDelegate = Delegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one set-focus registration. With no registrations the list is null and the
        /// method only takes and releases the lock.
        /// </summary>
        public void remove_OnSetFocus(_IPiInteractiveInterpreterEvents_OnSetFocusEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IPiInteractiveInterpreterEvents_SinkHelper helper = (_IPiInteractiveInterpreterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnSetFocusDelegate != null) && helper.m_OnSetFocusDelegate.Equals(Delegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: two set-focus helpers and one kill-focus helper give count
                            // 3. Removing a set-focus helper leaves two, and the connection point
                            // stays.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a kill-focus handler with the same lock, lazy lookup, Advise and append
        /// sequence as the other add methods.
        /// </summary>
        public void add_OnKillFocus(_IPiInteractiveInterpreterEvents_OnKillFocusEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                _IPiInteractiveInterpreterEvents_SinkHelper helper;
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IPiInteractiveInterpreterEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                // The kill-focus slot alone identifies this helper for remove_OnKillFocus.
                helper.m_OnKillFocusDelegate = Delegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the earliest kill-focus helper whose delegate equals the argument.
        /// </summary>
        public void remove_OnKillFocus(_IPiInteractiveInterpreterEvents_OnKillFocusEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IPiInteractiveInterpreterEvents_SinkHelper helper = (_IPiInteractiveInterpreterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnKillFocusDelegate != null) && helper.m_OnKillFocusDelegate.Equals(Delegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                // After this release, m_ConnectionPoint is null again, and any add
                                // for any event calls Init before advising.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a help-required handler on a new helper; duplicates of the same delegate are
        /// kept as separate entries.
        /// </summary>
        public void add_OnHelpRequired(_IPiInteractiveInterpreterEvents_OnHelpRequiredEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                _IPiInteractiveInterpreterEvents_SinkHelper helper;
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IPiInteractiveInterpreterEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                // The helper is appended only after its slot is set, so a helper in the list
                // always has the delegate it was created for.
                helper.m_OnHelpRequiredDelegate = Delegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one help-required registration by delegate equality and disconnects it.
        /// </summary>
        public void remove_OnHelpRequired(_IPiInteractiveInterpreterEvents_OnHelpRequiredEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IPiInteractiveInterpreterEvents_SinkHelper helper = (_IPiInteractiveInterpreterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnHelpRequiredDelegate != null) && helper.m_OnHelpRequiredDelegate.Equals(Delegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // A lone help-required helper gives count 1, so its removal both
                            // unadvises it and releases the connection point.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a keyword-help handler. Init runs only when no connection point is held;
        /// otherwise the existing connection point is reused.
        /// </summary>
        public void add_OnKeywordHelpRequired(_IPiInteractiveInterpreterEvents_OnKeywordHelpRequiredEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                _IPiInteractiveInterpreterEvents_SinkHelper helper;
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                helper = new _IPiInteractiveInterpreterEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                // Only the keyword-help slot is assigned; all other slots stay null, so no other
                // remove method can match this helper.
                helper.m_OnKeywordHelpRequiredDelegate = Delegate;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first keyword-help helper whose delegate equals the argument, following the
        /// same steps as every other remove method.
        /// </summary>
        public void remove_OnKeywordHelpRequired(_IPiInteractiveInterpreterEvents_OnKeywordHelpRequiredEventHandler Delegate)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IPiInteractiveInterpreterEvents_SinkHelper helper = (_IPiInteractiveInterpreterEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnKeywordHelpRequiredDelegate != null) && helper.m_OnKeywordHelpRequiredDelegate.Equals(Delegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the list size before RemoveAt, so this branch runs only
                            // when the removed helper was the last one of any event.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Stores the container weakly and does nothing else; the connection point lookup waits
        /// until the first handler is added.
        /// </summary>
        public _IPiInteractiveInterpreterEvents_EventProvider(object ConnectionPointContainer_)
        {
            // The cast throws InvalidCastException if the argument does not implement
            // IConnectionPointContainer. The false flag means the weak reference stops tracking
            // the object once it is finalized.
            this.m_wkConnectionPointContainer = new System.WeakReference((IConnectionPointContainer)ConnectionPointContainer_, false);
        }

        /// <summary>
        /// Calls Finalize on this instance, then GC.SuppressFinalize tells the garbage collector
        /// not to run the finalizer again when the object is collected.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
