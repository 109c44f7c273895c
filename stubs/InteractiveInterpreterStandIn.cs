// A plain stand-in for the PythonIDE interactive interpreter ActiveX control (a COM server on Windows),
// which cannot run here. It runs no Python: it keeps plain in-memory state, and does the host's part
// that an ActiveX container does on Windows (handing out the control as an RCW, creating the event provider).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text.RegularExpressions;
using torneTec.PelveTro;
using torneTec.PythonIDE.Automation;

namespace torneTec.PythonIDE.StandIn
{
    public class InteractiveInterpreterStandIn : InteractiveInterpreterControl, IConnectionPointContainer
    {
        const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        static readonly Regex Assignment = new Regex(@"^\s*([A-Za-z_]\w*)\s*=(?!=)\s*(.*?)\s*$");

        internal string text = "";
        internal string clipboard = "";
        readonly Dictionary<string, object> names = new Dictionary<string, object>();
        readonly CommandStackStandIn commands;
        readonly ThreadsStandIn threads = new ThreadsStandIn();
        readonly PropertiesStandIn properties = new PropertiesStandIn();
        readonly EventConnectionPoint connectionPoint;
        SelectionStandIn selection;
        string lastSearch;
        _IPiInteractiveInterpreterEvents_Event events;

        public InteractiveInterpreterStandIn()
        {
            commands = new CommandStackStandIn(this);
            connectionPoint = new EventConnectionPoint(this);
        }

        // The host's part: the control as an RCW of the library's coclass over this object.
        public InteractiveInterpreterControl Control
        {
            get { return (InteractiveInterpreterControl)AsComObject(this, typeof(InteractiveInterpreterControlClass)); }
        }

        // The host's part that the CLR does on Windows: the provider that [ComEventInterface] names, over this container.
        public _IPiInteractiveInterpreterEvents_Event Events
        {
            get
            {
                if (events == null)
                {
                    Type provider = typeof(_IPiInteractiveInterpreterEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
                    events = (_IPiInteractiveInterpreterEvents_Event)Activator.CreateInstance(provider, this);
                }
                return events;
            }
        }

        public int AdvisedSinks
        {
            get { return connectionPoint.sinks.Count; }
        }

        // Stands for the user's click or key: raises the event of that name on every advised sink;
        // for the bool events, answers whether any sink answered true.
        public bool RaiseEvent(string name, params object[] args)
        {
            MethodInfo method = typeof(_IPiInteractiveInterpreterEvents).GetMethod(name);
            bool answered = false;
            foreach (_IPiInteractiveInterpreterEvents sink in connectionPoint.sinks.Values.ToList())
                answered |= method.Invoke(sink, args) as bool? == true;
            return answered;
        }

        // The host side starts a Python thread.
        public int StartThread()
        {
            return threads.Start();
        }

        static object AsComObject(object target, Type type)
        {
            IntPtr unknown = Marshal.GetIUnknownForObject(target);
            try { return Marshal.GetTypedObjectForIUnknown(unknown, type); }
            finally { Marshal.Release(unknown); }
        }

        public IPiInterpreterSelection Selection
        {
            get { return selection ?? (selection = new SelectionStandIn(this, 0, 0)); }
        }

        public IPiInterpreterSelection Select(int RowStart = 1, int ColumnStart = 1, int RowEnd = 0, int ColumnEnd = 0)
        {
            string[] rows = text.Split('\n');
            int end = Offset(rows, RowEnd == 0 ? rows.Length : RowEnd, ColumnEnd == 0 ? int.MaxValue : ColumnEnd);
            return selection = new SelectionStandIn(this, Offset(rows, RowStart, ColumnStart), end);
        }

        static int Offset(string[] rows, int row, int column)
        {
            int offset = 0;
            for (int r = 1; r < row; r++)
                offset += rows[r - 1].Length + 1;
            return offset + Math.Min(column - 1, rows[row - 1].Length);
        }

        public IPiInterpreterSelection SelectAll()
        {
            return selection = new SelectionStandIn(this, 0, text.Length);
        }

        public IPiInterpreterSelection Find(string bstrText, int Options = 0)
        {
            lastSearch = bstrText;
            return Found(text.IndexOf(bstrText, StringComparison.Ordinal));
        }

        public IPiInterpreterSelection FindNext()
        {
            return Found(text.IndexOf(lastSearch, ((SelectionStandIn)Selection).End, StringComparison.Ordinal));
        }

        public IPiInterpreterSelection FindPrevious()
        {
            int start = ((SelectionStandIn)Selection).Start;
            return Found(start == 0 ? -1 : text.LastIndexOf(lastSearch, start - 1, StringComparison.Ordinal));
        }

        IPiInterpreterSelection Found(int index)
        {
            return index < 0 ? null : selection = new SelectionStandIn(this, index, index + lastSearch.Length);
        }

        public bool ImportScript(string FileName)
        {
            return Script(Path.GetFullPath(FileName), "OnScriptImported");
        }

        public bool RunScript(string FileName, string WorkingDirectory = "", string Arguments = "")
        {
            return Script(Path.GetFullPath(Path.Combine(WorkingDirectory ?? "", FileName)), "OnScriptExecuted");
        }

        bool Script(string path, string raised)
        {
            bool found = File.Exists(path);
            if (found)
                Interpret(File.ReadAllText(path));
            RaiseEvent(raised, path, found ? 1 : 0);
            return found;
        }

        public void ClearWindow()
        {
            text = "";
            selection = null;
        }

        public void ClearNamespace()
        {
            names.Clear();
        }

        public IPiCommands CommandStack
        {
            get { return commands; }
        }

        public IPiPythonThreads Threads
        {
            get { return threads; }
        }

        public void Exec(string ExecString)
        {
            text += ExecString + "\n";
            commands.Add(ExecString);
            Interpret(ExecString);
            RaiseEvent("OnCommandExecuted", commands.Count, 1);
        }

        void Interpret(string code)
        {
            foreach (string line in code.Split('\n'))
            {
                Match assignment = Assignment.Match(line);
                if (!assignment.Success)
                    continue;
                string value = assignment.Groups[2].Value;
                int number;
                // Only a line of the form name = value binds anything, and the right side is never
                // evaluated: an integer literal is stored as an int and anything else as text with
                // its outer quotes trimmed. So x = 1 + 2 binds the string 1 + 2, where Python
                // binds 3.
                names[assignment.Groups[1].Value] = int.TryParse(value, out number) ? (object)number : value.Trim('\'', '"');
            }
        }

        public object Eval(string Code)
        {
            object value;
            // Code must be a bare name bound earlier. Eval("x + 1") throws this NameError here,
            // where Python would evaluate the expression.
            if (!names.TryGetValue(Code.Trim(), out value))
                throw new COMException("NameError: name '" + Code.Trim() + "' is not defined");
            return value;
        }

        public IPiInterpreterProperties Properties
        {
            get { return properties; }
        }

        void IConnectionPointContainer.EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            // Throws, so a COM caller gets E_NOTIMPL, where a COM connection point container hands
            // out an enumerator over its connection points.
            throw new NotImplementedException();
        }

        // The connection point reaches the caller as an RCW, as it does from a COM server.
        void IConnectionPointContainer.FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_IPiInteractiveInterpreterEvents).GUID)
                throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
            ppCP = (IConnectionPoint)AsComObject(connectionPoint, typeof(ConnectionPointObject));
        }

        // Mono makes RCWs of [ComImport] classes only; this one is never created by its CLSID.
        [ComImport, Guid("738126EF-3EC2-4147-AD16-E33A035AD62E")]
        class ConnectionPointObject
        {
        }

        class EventConnectionPoint : IConnectionPoint
        {
            internal readonly Dictionary<int, _IPiInteractiveInterpreterEvents> sinks = new Dictionary<int, _IPiInteractiveInterpreterEvents>();
            readonly IConnectionPointContainer container;
            int lastCookie;

            internal EventConnectionPoint(IConnectionPointContainer container)
            {
                this.container = container;
            }

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                pdwCookie = ++lastCookie;
                // If the sink lacks the event interface, the cast throws InvalidCastException,
                // which a COM caller sees as E_NOINTERFACE, where COM's Advise answers
                // CONNECT_E_CANNOTCONNECT.
                sinks.Add(pdwCookie, (_IPiInteractiveInterpreterEvents)pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                if (!sinks.Remove(dwCookie))
                    throw new COMException("No connection " + dwCookie, CONNECT_E_NOCONNECTION);
            }

            public void GetConnectionInterface(out Guid pIID)
            {
                pIID = typeof(_IPiInteractiveInterpreterEvents).GUID;
            }

            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
            {
                ppCPC = container;
            }

            public void EnumConnections(out IEnumConnections ppEnum)
            {
                throw new NotImplementedException();
            }
        }

        event _IPiInteractiveInterpreterEvents_OnContextMenuEventHandler _IPiInteractiveInterpreterEvents_Event.OnContextMenu { add { Events.OnContextMenu += value; } remove { Events.OnContextMenu -= value; } }
        event _IPiInteractiveInterpreterEvents_OnFindDialogRequestedEventHandler _IPiInteractiveInterpreterEvents_Event.OnFindDialogRequested { add { Events.OnFindDialogRequested += value; } remove { Events.OnFindDialogRequested -= value; } }
        event _IPiInteractiveInterpreterEvents_OnMarginClickedEventHandler _IPiInteractiveInterpreterEvents_Event.OnMarginClicked { add { Events.OnMarginClicked += value; } remove { Events.OnMarginClicked -= value; } }
        event _IPiInteractiveInterpreterEvents_OnImportScriptEventHandler _IPiInteractiveInterpreterEvents_Event.OnImportScript { add { Events.OnImportScript += value; } remove { Events.OnImportScript -= value; } }
        event _IPiInteractiveInterpreterEvents_OnScriptImportedEventHandler _IPiInteractiveInterpreterEvents_Event.OnScriptImported { add { Events.OnScriptImported += value; } remove { Events.OnScriptImported -= value; } }
        event _IPiInteractiveInterpreterEvents_OnExecuteScriptEventHandler _IPiInteractiveInterpreterEvents_Event.OnExecuteScript { add { Events.OnExecuteScript += value; } remove { Events.OnExecuteScript -= value; } }
        event _IPiInteractiveInterpreterEvents_OnScriptExecutedEventHandler _IPiInteractiveInterpreterEvents_Event.OnScriptExecuted { add { Events.OnScriptExecuted += value; } remove { Events.OnScriptExecuted -= value; } }
        event _IPiInteractiveInterpreterEvents_OnCommandExecutedEventHandler _IPiInteractiveInterpreterEvents_Event.OnCommandExecuted { add { Events.OnCommandExecuted += value; } remove { Events.OnCommandExecuted -= value; } }
        event _IPiInteractiveInterpreterEvents_OnErrorLineClickedEventHandler _IPiInteractiveInterpreterEvents_Event.OnErrorLineClicked { add { Events.OnErrorLineClicked += value; } remove { Events.OnErrorLineClicked -= value; } }
        event _IPiInteractiveInterpreterEvents_OnOpenFileInEditorEventHandler _IPiInteractiveInterpreterEvents_Event.OnOpenFileInEditor { add { Events.OnOpenFileInEditor += value; } remove { Events.OnOpenFileInEditor -= value; } }
        event _IPiInteractiveInterpreterEvents_OnSetFocusEventHandler _IPiInteractiveInterpreterEvents_Event.OnSetFocus { add { Events.OnSetFocus += value; } remove { Events.OnSetFocus -= value; } }
        event _IPiInteractiveInterpreterEvents_OnKillFocusEventHandler _IPiInteractiveInterpreterEvents_Event.OnKillFocus { add { Events.OnKillFocus += value; } remove { Events.OnKillFocus -= value; } }
        event _IPiInteractiveInterpreterEvents_OnHelpRequiredEventHandler _IPiInteractiveInterpreterEvents_Event.OnHelpRequired { add { Events.OnHelpRequired += value; } remove { Events.OnHelpRequired -= value; } }
        event _IPiInteractiveInterpreterEvents_OnKeywordHelpRequiredEventHandler _IPiInteractiveInterpreterEvents_Event.OnKeywordHelpRequired { add { Events.OnKeywordHelpRequired += value; } remove { Events.OnKeywordHelpRequired -= value; } }
    }
}
