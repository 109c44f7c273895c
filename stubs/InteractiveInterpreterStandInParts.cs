// A plain stand-in for the PythonIDE interactive interpreter ActiveX control: the sub-objects of the
// control (selection, command stack, properties, token styles, Python paths, threads), in plain memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using stdole;
using torneTec.PythonIDE.Automation;

namespace torneTec.PythonIDE.StandIn
{
    class SelectionStandIn : IPiInterpreterSelection
    {
        readonly InteractiveInterpreterStandIn control;
        internal int Start, End;

        internal SelectionStandIn(InteractiveInterpreterStandIn control, int start, int end)
        {
            this.control = control;
            Start = start;
            End = end;
        }

        public void Cut()
        {
            Copy();
            Delete();
        }

        public void Copy()
        {
            control.clipboard = Text;
        }

        public void Paste()
        {
            Text = control.clipboard;
        }

        public void Delete()
        {
            Text = "";
        }

        public string Text
        {
            get { return control.text.Substring(Start, End - Start); }
            set
            {
                control.text = control.text.Remove(Start, End - Start).Insert(Start, value);
                End = Start + value.Length;
            }
        }

        public bool Rectangular
        {
            get { return false; }
        }

        public bool IsEmpty
        {
            get { return Start == End; }
        }

        public int RowStart
        {
            get { return Row(Start); }
        }

        public int ColumnStart
        {
            get { return Column(Start); }
        }

        public int RowEnd
        {
            get { return Row(End); }
        }

        public int ColumnEnd
        {
            get { return Column(End); }
        }

        int Row(int offset)
        {
            return control.text.Take(offset).Count(c => c == '\n') + 1;
        }

        int Column(int offset)
        {
            return offset - (offset == 0 ? -1 : control.text.LastIndexOf('\n', offset - 1));
        }

        public int SelectionStart
        {
            get { return Start; }
        }

        public int SelectionEnd
        {
            get { return End; }
        }
    }

    class CommandStackStandIn : IPiCommands
    {
        internal readonly InteractiveInterpreterStandIn control;
        internal readonly List<CommandStandIn> items = new List<CommandStandIn>();

        internal CommandStackStandIn(InteractiveInterpreterStandIn control)
        {
            this.control = control;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public void Clear()
        {
            items.Clear();
        }

        public IPiCommand First
        {
            get { return items.FirstOrDefault(); }
        }

        public IPiCommand Last
        {
            get { return items.LastOrDefault(); }
        }

        public IPiCommand Item(int Index)
        {
            return items[Index - 1];
        }

        public bool Add(string Command)
        {
            if (string.IsNullOrWhiteSpace(Command))
                return false;
            items.Add(new CommandStandIn(this, Command));
            return true;
        }
    }

    class CommandStandIn : IPiCommand
    {
        readonly CommandStackStandIn stack;

        internal CommandStandIn(CommandStackStandIn stack, string text)
        {
            this.stack = stack;
            Text = text;
        }

        public string Text { get; private set; }

        public IPiCommand Next
        {
            get { return Neighbour(1); }
        }

        public IPiCommand Previous
        {
            get { return Neighbour(-1); }
        }

        IPiCommand Neighbour(int step)
        {
            int index = stack.items.IndexOf(this);
            return index < 0 ? null : stack.items.ElementAtOrDefault(index + step);
        }

        public void Execute()
        {
            stack.control.Exec(Text);
        }
    }

    class PropertiesStandIn : IPiInterpreterProperties
    {
        public bool AutoCompletion { get; set; }
        public bool ShowTooltips { get; set; }
        public bool HighlightBraceMatching { get; set; }
        public bool ShowWhitespaces { get; set; }
        public bool SpacesForTabs { get; set; }
        public int TabWidth { get; set; }
        public string[] Keywords { get; set; }
        public uint TextColor { get; set; }
        public uint BackgroundColor { get; set; }
        public IFontDisp Font { get; set; }
        public uint OutputTextColor { get; set; }
        public uint ErrorTextColor { get; set; }

        readonly TokenStylesStandIn tokenStyles = new TokenStylesStandIn();
        readonly PythonPathsStandIn pythonPaths = new PythonPathsStandIn();

        public PropertiesStandIn()
        {
            TabWidth = 4;
            Keywords = new string[0];
            Font = new FontStandIn { Name = "Courier New", Size = 10m, Weight = 400 };
        }

        public IPiTokenStyles TokenStyles
        {
            get { return tokenStyles; }
        }

        public string[] SystemPythonPath
        {
            get { return (Environment.GetEnvironmentVariable("PYTHONPATH") ?? "").Split(new[] { Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries); }
        }

        public IPiInterpreterPythonPaths InterpreterPythonPaths
        {
            get { return pythonPaths; }
        }
    }

    class FontStandIn : IFontDisp
    {
        public string Name { get; set; }
        public decimal Size { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public bool Strikethrough { get; set; }
        public short Weight { get; set; }
        public short Charset { get; set; }
    }

    class TokenStyleStandIn : IPiTokenStyle
    {
        public string Name { get; set; }
        public uint TextColor { get; set; }
        public uint BackgroundColor { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
    }

    class TokenStylesStandIn : IPiTokenStyles
    {
        readonly List<TokenStyleStandIn> styles = new[] { "Default", "Comment", "Keyword", "String", "Number" }
            .Select(name => new TokenStyleStandIn { Name = name, BackgroundColor = 0xFFFFFF }).ToList();

        public IPiTokenStyle Item(int Index)
        {
            return styles[Index - 1];
        }

        public int Count
        {
            get { return styles.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return styles.GetEnumerator();
        }
    }

    class PythonPathsStandIn : IPiInterpreterPythonPaths
    {
        readonly List<string> paths = new List<string>();

        public string Item(int Index)
        {
            return paths[Index - 1];
        }

        public int Count
        {
            get { return paths.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return paths.GetEnumerator();
        }

        public void Add(string NewVal)
        {
            paths.Add(NewVal);
        }

        public void Remove(int Index)
        {
            paths.RemoveAt(Index - 1);
        }
    }

    class ThreadsStandIn : IPiPythonThreads
    {
        const int Main = 1;
        readonly List<int> ids = new List<int> { Main };
        int lastID = Main;

        internal int Start()
        {
            ids.Add(++lastID);
            return lastID;
        }

        public void StopAll()
        {
            ids.RemoveAll(id => id != Main);
        }

        public int[] IDs
        {
            get { return ids.ToArray(); }
        }

        public void Stop(int ID)
        {
            if (!ids.Remove(ID))
                throw new ArgumentException("No Python thread " + ID, "ID");
        }

        public int Count
        {
            get { return ids.Count; }
        }

        public int MainThreadID
        {
            get { return Main; }
        }
    }
}
