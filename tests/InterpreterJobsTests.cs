/*
 * Drives the InteractiveInterpreterControl from standIn.Control through its automation interfaces.
 * The tests cover running Python code, selecting and editing the window text, the command history,
 * the settings and the thread list. Each test gets a new standIn through xUnit's per-test
 * instance, so window text, namespace and history start empty. Script writes script.py into its
 * own temp directory and returns that directory. RunScript takes the file name and the directory
 * separately, while ImportScript takes the full path.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using torneTec.PelveTro;
using torneTec.PythonIDE.Automation;
using torneTec.PythonIDE.StandIn;
using Xunit;

public class InterpreterJobsTests
{
    readonly InteractiveInterpreterStandIn standIn = new InteractiveInterpreterStandIn();
    readonly InteractiveInterpreterControl control;

    public InterpreterJobsTests()
    {
        control = standIn.Control;
        // The control is a COM object, so errors reach the caller through interop, and the tests
        // expect them as COMException.
        Assert.True(Marshal.IsComObject(control));
    }

    static string Script(string text)
    {
        // The "N" format gives 32 hex digits without hyphens, so every call gets a fresh
        // directory.
        string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(directory);
        File.WriteAllText(Path.Combine(directory, "script.py"), text);
        return directory;
    }

    [Fact]
    public void RunsPython()
    {
        control.Exec("x = 6");
        control.Exec("name = 'PelveTro'");
        Assert.Equal(6, control.Eval("x"));
        Assert.Equal("PelveTro", control.Eval("name"));

        string directory = Script("answer = 42\n");
        Assert.True(control.RunScript("script.py", directory));
        Assert.Equal(42, control.Eval("answer"));
        Assert.True(control.ImportScript(Path.Combine(directory, "script.py")));

        control.ClearWindow();
        Assert.Equal("", control.SelectAll().Text);
        control.ClearNamespace();
        // Clearing the namespace removes x, so evaluating it now fails.
        Assert.Throws<COMException>(() => control.Eval("x"));
    }

    [Fact]
    public void AnUnboundNameAndAMissingScriptFail()
    {
        Assert.Throws<COMException>(() => control.Eval("unbound"));
        Assert.False(control.RunScript("missing.py", Script("")));
        Assert.False(control.ImportScript(Path.Combine(Script(""), "missing.py")));
    }

    [Fact]
    public void SelectsFindsAndEditsTheWindowText()
    {
        control.Exec("x = 6");
        control.Exec("name = 'a'");

        // Rows and columns start at 1 and the end column is exclusive, so columns 1 to 5 of row 2
        // hold "name".
        IPiInterpreterSelection selection = control.Select(2, 1, 2, 5);
        Assert.Equal("name", selection.Text);
        Assert.Equal(new[] { 2, 1, 2, 5 }, new[] { selection.RowStart, selection.ColumnStart, selection.RowEnd, selection.ColumnEnd });
        // Offsets count from 0 across the whole window. Row 1, "x = 6", has 5 characters plus a
        // newline, so row 2 starts at 6 and "name" ends at 10.
        Assert.Equal(new[] { 6, 10 }, new[] { selection.SelectionStart, selection.SelectionEnd });
        selection.Copy();
        selection.Text = "title";
        // With no end column, the selection runs to the end of row 2.
        Assert.Equal("title = 'a'", control.Select(2, 1, 2).Text);

        // Paste replaces the "x" in columns 1 to 2 with the copied "name".
        control.Select(1, 1, 1, 2).Paste();
        Assert.Equal("name = 6\ntitle = 'a'\n", control.SelectAll().Text);
        // Cutting "name" leaves row 1 as " = 6" and an empty selection.
        control.Select(1, 1, 1, 5).Cut();
        Assert.True(control.Selection.IsEmpty);
        Assert.False(control.Selection.Rectangular);

        Assert.Equal(1, control.Find("=").RowStart);
        Assert.Equal(2, control.FindNext().RowStart);
        // After the match on row 2 there is no later "=", so FindNext returns null. FindPrevious
        // then goes back to row 1.
        Assert.Null(control.FindNext());
        Assert.Equal(1, control.FindPrevious().RowStart);
        Assert.Null(control.Find("absent"));
    }

    [Fact]
    public void UsesTheCommandHistory()
    {
        control.Exec("x = 1");
        IPiCommands commands = control.CommandStack;
        // Add accepts a non-empty command and refuses an empty string.
        Assert.True(commands.Add("y = 2"));
        Assert.False(commands.Add(""));

        // The count of 2 includes the command run by Exec, so Exec also records history.
        Assert.Equal(2, commands.Count);
        Assert.Equal("x = 1", commands.First.Text);
        Assert.Equal("y = 2", commands.First.Next.Text);
        // Item is 1-based, so item 2 is "y = 2" and its Previous is the first command.
        Assert.Equal("x = 1", commands.Item(2).Previous.Text);
        Assert.Null(commands.Last.Next);
        Assert.Null(commands.First.Previous);

        // Executing the history entry runs "y = 2" again in the interpreter.
        commands.Last.Execute();
        Assert.Equal(2, control.Eval("y"));
        commands.Clear();
        Assert.Equal(0, commands.Count);
    }

    [Fact]
    public void ReadsAndChangesTheSettings()
    {
        IPiInterpreterProperties properties = control.Properties;
        properties.TabWidth = 8;
        properties.TokenStyles.Item(2).Bold = true;
        Assert.Equal(8, control.Properties.TabWidth);
        // Only the style that was changed is bold, so no other style starts as bold.
        Assert.Equal(new[] { properties.TokenStyles.Item(2).Name }, properties.TokenStyles.Cast<IPiTokenStyle>().Where(style => style.Bold).Select(style => style.Name));

        Environment.SetEnvironmentVariable("PYTHONPATH", "/a" + Path.PathSeparator + "/b");
        // PYTHONPATH is split on Path.PathSeparator, which is ';' on Windows and ':' elsewhere.
        Assert.Equal(new[] { "/a", "/b" }, properties.SystemPythonPath);

        IPiInterpreterPythonPaths paths = properties.InterpreterPythonPaths;
        paths.Add("/one");
        paths.Add("/two");
        // Indexes start at 1, so Remove(1) drops "/one" and Item(Count) returns the last entry.
        paths.Remove(1);
        Assert.Equal(new[] { "/two" }, paths.Cast<string>());
        Assert.Equal("/two", paths.Item(paths.Count));
    }

    [Fact]
    public void InspectsAndStopsThreads()
    {
        int first = standIn.StartThread();
        int second = standIn.StartThread();
        IPiPythonThreads threads = control.Threads;
        // IDs lists the main thread first, then the started threads in start order.
        Assert.Equal(new[] { threads.MainThreadID, first, second }, threads.IDs);

        threads.Stop(first);
        Assert.Equal(2, threads.Count);
        // Stopping an ID that was already stopped throws ArgumentException.
        Assert.Throws<ArgumentException>(() => threads.Stop(first));
        threads.StopAll();
        // StopAll leaves only the main thread.
        Assert.Equal(new[] { threads.MainThreadID }, threads.IDs);
    }
}
