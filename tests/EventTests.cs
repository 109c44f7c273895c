/*
 * Checks that handlers attached through the events interface of an InteractiveInterpreterStandIn
 * get the events raised by its control or by RaiseEvent. It also checks how adding, removing and
 * disposing handlers moves the AdvisedSinks count. xUnit makes a new instance for each test, so
 * each test starts with a fresh standIn and an empty received list. The handlers record what they
 * get in that list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using torneTec.PelveTro;
using torneTec.PythonIDE.StandIn;
using Xunit;

public class EventTests
{
    readonly InteractiveInterpreterStandIn standIn = new InteractiveInterpreterStandIn();
    readonly List<string> received = new List<string>();

    [Fact]
    public void HandlersReceiveTheEventsThatTheControlRaises()
    {
        InteractiveInterpreterControl control = standIn.Control;
        _IPiInteractiveInterpreterEvents_Event events = standIn.Events;
        events.OnCommandExecuted += (command, success) => received.Add("command " + command + " " + success);
        events.OnScriptExecuted += (path, success) => received.Add("executed " + path + " " + success);
        events.OnScriptImported += (path, success) => received.Add("imported " + path + " " + success);
        // This handler's bool answer is what RaiseEvent returns: x of 10 gives true and 11 gives
        // false.
        events.OnContextMenu += (x, y) => x == 10;

        string script = Path.GetTempFileName();
        control.Exec("x = 1");
        control.RunScript(script);
        // No file exists at the temp path plus ".missing", so this run reports failure, shown as 0
        // in the expected text.
        control.RunScript(script + ".missing");
        control.ImportScript(script);

        // The entries must appear in the same order as the calls above, with success written as 1
        // or 0.
        Assert.Equal(new[] { "command 1 1", "executed " + script + " 1", "executed " + script + ".missing 0", "imported " + script + " 1" }, received);
        Assert.True(standIn.RaiseEvent("OnContextMenu", 10, 20));
        Assert.False(standIn.RaiseEvent("OnContextMenu", 11, 20));
    }

    [Fact]
    public void RemovingAHandlerThatWasNeverAddedChangesNothing()
    {
        _IPiInteractiveInterpreterEvents_Event events = standIn.Events;
        // Each lambda is a new delegate instance, so this removal matches nothing, both before the
        // add and after it.
        events.OnSetFocus -= () => received.Add("never added");
        events.OnSetFocus += () => received.Add("focus");
        events.OnSetFocus -= () => received.Add("never added");

        standIn.RaiseEvent("OnSetFocus");
        Assert.Equal(new[] { "focus" }, received);
        // The one real handler holds one sink, and the removals left it in place.
        Assert.Equal(1, standIn.AdvisedSinks);
    }

    [Fact]
    public void RemovingTheLastHandlerDisconnectsAndANewHandlerConnectsAgain()
    {
        _IPiInteractiveInterpreterEvents_Event events = standIn.Events;
        _IPiInteractiveInterpreterEvents_OnKillFocusEventHandler first = () => received.Add("first");
        _IPiInteractiveInterpreterEvents_OnKillFocusEventHandler second = () => received.Add("second");
        events.OnKillFocus += first;
        events.OnKillFocus += second;
        events.OnKillFocus -= first;
        // The sink stays while second is still attached.
        Assert.Equal(1, standIn.AdvisedSinks);
        events.OnKillFocus -= second;
        // Taking off the last handler drops the count to zero.
        Assert.Equal(0, standIn.AdvisedSinks);

        // Adding again connects anew, and only second is recorded because first was removed.
        events.OnKillFocus += second;
        standIn.RaiseEvent("OnKillFocus");
        Assert.Equal(new[] { "second" }, received);
    }

    [Fact]
    public void DisposeDisconnectsEverySink()
    {
        _IPiInteractiveInterpreterEvents_Event events = standIn.Events;
        events.OnHelpRequired += type => received.Add("help");
        events.OnKeywordHelpRequired += keyword => received.Add(keyword);
        // Handlers for two different events count as two sinks.
        Assert.Equal(2, standIn.AdvisedSinks);

        ((IDisposable)events).Dispose();
        Assert.Equal(0, standIn.AdvisedSinks);
        // After Dispose, raising the event reaches no handler.
        standIn.RaiseEvent("OnHelpRequired", 1u);
        Assert.Empty(received);
    }

    [Fact]
    public void ABoolEventWhoseSinkHoldsNoHandlerForItAnswersFalse()
    {
        standIn.Events.OnSetFocus += () => { };
        // The only sink holds just an OnSetFocus handler, so bool events without a handler answer
        // false.
        Assert.False(standIn.RaiseEvent("OnMarginClicked", 1, 1));
        Assert.False(standIn.RaiseEvent("OnFindDialogRequested"));
    }
}
