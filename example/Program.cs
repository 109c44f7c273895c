// The shortest program that drives the library: the stand-in control of stubs/ hands out the
// control as the host does, and each job of the library runs through it.
using System;
using System.IO;
using torneTec.PelveTro;
using torneTec.PythonIDE.Automation;
using torneTec.PythonIDE.StandIn;

class Program
{
    static void Main()
    {
        // InteractiveInterpreterStandIn holds the window text, the names, the command stack, the
        // threads and the properties; every read of standIn.Control builds a new RCW over that
        // same object.
        var standIn = new InteractiveInterpreterStandIn();
        InteractiveInterpreterControl control = standIn.Control;
        string here = AppDomain.CurrentDomain.BaseDirectory;

        // Events: handlers on the event source, before the jobs run.
        _IPiInteractiveInterpreterEvents_Event events = standIn.Events;
        // The handlers go on before any job runs, so they receive the OnScriptExecuted raised by
        // both RunScript calls and the OnCommandExecuted raised by each Exec.
        _IPiInteractiveInterpreterEvents_OnScriptExecutedEventHandler scriptExecuted = (path, success) => Console.WriteLine("event: script " + Path.GetFileName(path) + " executed, success " + success);
        _IPiInteractiveInterpreterEvents_OnCommandExecutedEventHandler commandExecuted = (command, success) => Console.WriteLine("event: command " + command + " executed, success " + success);
        // Returning true is what makes the RaiseEvent call near the end print true, because
        // RaiseEvent ORs the answers of all sinks.
        _IPiInteractiveInterpreterEvents_OnContextMenuEventHandler contextMenu = (x, y) => { Console.WriteLine("event: context menu at " + x + "," + y); return true; };
        events.OnScriptExecuted += scriptExecuted;
        events.OnCommandExecuted += commandExecuted;
        events.OnContextMenu += contextMenu;

        // Run Python.
        control.Exec("x = 6");
        // Exec stores 6 as an int and the right side with its quotes trimmed, so Eval gives 6 and
        // PelveTro. Each Exec also appends the line to the window text and pushes it onto the
        // command stack.
        control.Exec("name = 'PelveTro'");
        Console.WriteLine("x = " + control.Eval("x") + ", name = " + control.Eval("name"));
        // The parts of the string are evaluated left to right, so the script runs before Eval
        // reads answer. If hello.py is not in the base directory or binds no answer, Eval throws a
        // COMException and the program stops here.
        Console.WriteLine("RunScript hello.py: " + control.RunScript("hello.py", here) + ", answer = " + control.Eval("answer"));
        // A missing file returns false and still raises OnScriptExecuted, with success 0.
        Console.WriteLine("RunScript missing.py: " + control.RunScript("missing.py", here));
        Console.WriteLine("ImportScript hello.py: " + control.ImportScript(Path.Combine(here, "hello.py")));

        // Select, find and edit the window's text.
        Console.WriteLine("window: " + control.SelectAll().Text.Replace("\n", " | "));
        // The window holds x = 6 and name = 'PelveTro' as two lines. Find stops at offset 2 (row
        // 1), FindNext searches from that hit's end to offset 11 (row 2), and FindPrevious
        // searches back from 10 to offset 2 (row 1). A search with no hit returns null, and
        // reading RowStart on it would throw.
        Console.WriteLine("Find '=': row " + control.Find("=").RowStart + ", FindNext: row " + control.FindNext().RowStart + ", FindPrevious: row " + control.FindPrevious().RowStart);
        // Rows and columns count from 1, and the end column is excluded: row 2 starts at offset 6,
        // so columns 1 to 5 cover offsets 6 to 9 and the text is name.
        IPiInterpreterSelection selection = control.Select(2, 1, 2, 5);
        Console.WriteLine("Select(2, 1, 2, 5): '" + selection.Text + "'");
        // Only the window text changes, and row 2 becomes title = 'PelveTro'; the names are
        // untouched, so Eval("name") still gives PelveTro.
        selection.Text = "title";
        Console.WriteLine("row 2 edited: '" + control.Select(2, 1, 2).Text + "'");

        // Command history.
        IPiCommands commands = control.CommandStack;
        // This is the same stack that Exec fills. It now holds x = 6, name = 'PelveTro' and y = 7,
        // so Count is 3.
        commands.Add("y = 7");
        Console.WriteLine("commands: " + commands.Count + ", first '" + commands.First.Text + "', its next '" + commands.First.Next.Text + "', last '" + commands.Last.Text + "'");
        // Execute sends the text through Exec again, which binds y and pushes a fourth entry.
        commands.Last.Execute();
        Console.WriteLine("y = " + control.Eval("y"));

        // Settings.
        IPiInterpreterProperties properties = control.Properties;
        properties.TabWidth = 8;
        // Item counts from 1, so index 2 is the style named Comment.
        properties.TokenStyles.Item(2).Bold = true;
        properties.InterpreterPythonPaths.Add("/opt/lib/python");
        properties.InterpreterPythonPaths.Add("/opt/site");
        // SystemPythonPath splits the PYTHONPATH environment variable, so the two paths added
        // above appear only in InterpreterPythonPaths.
        Console.WriteLine("TabWidth " + properties.TabWidth + ", font " + properties.Font.Name + ", PYTHONPATH: " + string.Join(";", properties.SystemPythonPath));
        foreach (IPiTokenStyle style in properties.TokenStyles)
            Console.WriteLine("token style " + style.Name + (style.Bold ? " (bold)" : ""));
        foreach (string path in properties.InterpreterPythonPaths)
            Console.WriteLine("interpreter path " + path);

        // Threads.
        standIn.StartThread();
        // The two new threads get IDs 2 and 3 next to main thread 1, so IDs prints 1,2,3.
        standIn.StartThread();
        IPiPythonThreads threads = control.Threads;
        Console.WriteLine("threads " + string.Join(",", threads.IDs) + ", main " + threads.MainThreadID);
        // IDs[1] is 2, so Count becomes 2; StopAll then keeps only the main thread, which leaves
        // 1.
        threads.Stop(threads.IDs[1]);
        Console.WriteLine("after Stop: " + threads.Count);
        threads.StopAll();
        Console.WriteLine("after StopAll: " + threads.Count);

        // The user asks for the context menu; a handler answers it.
        Console.WriteLine("context menu handled: " + standIn.RaiseEvent("OnContextMenu", 10, 20));

        control.ClearNamespace();
        control.ClearWindow();
        events.OnScriptExecuted -= scriptExecuted;
        events.OnCommandExecuted -= commandExecuted;
        events.OnContextMenu -= contextMenu;
        ((IDisposable)events).Dispose();
        Console.WriteLine("handlers removed, event source disposed; sinks still advised: " + standIn.AdvisedSinks);
    }
}
