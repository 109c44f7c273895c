/*
 * Gives each automation interface from the PythonIDE automation library a matching concrete class,
 * so managed code can write new directly on the interface type. Each declaration is empty and only
 * re-exposes its base interface under a shorter name. Together, the ComImport, Guid and CoClass
 * attributes tell the runtime and compiler which class to instantiate.
 */
namespace torneTec.PelveTro
{
    using System.Runtime.InteropServices;
    using torneTec.PythonIDE.Automation;

    /// <summary>
    /// Because of CoClass, new Command() creates a CommandClass object and returns it typed as
    /// Command; every declaration below works the same way.
    /// </summary>
    [ComImport, Guid("D7AFB1B3-54A5-453E-A930-9DA8A74EB170"), CoClass(typeof(CommandClass))]
    public interface Command : IPiCommand
    {
    }

    [ComImport, Guid("DAA0DA9A-BE2C-422B-AC01-6D50C2F0B05B"), CoClass(typeof(CommandsClass))]
    public interface Commands : IPiCommands
    {
    }

    [ComImport, Guid("4DDEE8F0-DF62-4ECB-8DC1-29EB790A23FB"), CoClass(typeof(InterpreterPropertiesClass))]
    public interface InterpreterProperties : IPiInterpreterProperties
    {
    }

    [ComImport, Guid("181A785C-D040-4E71-B538-8D0C60B5C52D"), CoClass(typeof(InterpreterPythonPathsClass))]
    public interface InterpreterPythonPaths : IPiInterpreterPythonPaths
    {
    }

    /// <summary>
    /// Also inheriting the event interface lets a caller attach handlers with += on the same
    /// reference it uses for the control's methods, with no cast.
    /// </summary>
    [ComImport, Guid("A1967B1A-9EC4-4920-AC11-381FAEE09208"), CoClass(typeof(InteractiveInterpreterControlClass))]
    public interface InteractiveInterpreterControl : IPiInteractiveInterpreterControl, _IPiInteractiveInterpreterEvents_Event
    {
    }

    [ComImport, Guid("3F2CA82A-EFED-46A6-8F07-7C97E56557BF"), CoClass(typeof(InterpreterSelectionClass))]
    public interface InterpreterSelection : IPiInterpreterSelection
    {
    }

    [ComImport, Guid("86444542-EDD7-446F-AAC0-CF799B6A4BC0"), CoClass(typeof(InterpreterTokenStyleClass))]
    public interface InterpreterTokenStyle : IPiTokenStyle
    {
    }

    [ComImport, Guid("25A4394F-4884-4839-8A19-4FEB27F99760"), CoClass(typeof(InterpreterTokenStylesClass))]
    public interface InterpreterTokenStyles : IPiTokenStyles
    {
    }

    [ComImport, Guid("3A0ED500-2505-4D9A-AD57-332633D0BED0"), CoClass(typeof(PythonThreadsClass))]
    public interface PythonThreads : IPiPythonThreads
    {
    }
}
