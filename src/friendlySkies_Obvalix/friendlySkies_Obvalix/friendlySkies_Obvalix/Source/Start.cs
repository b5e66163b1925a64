using System;

// Entry point: the compiled Small Basic program's body is _SmallBasicProgram._Main().
internal static class Start
{
    /// <summary>
    /// Windows Forms windows and message boxes need a single-threaded apartment.
    /// </summary>
    [STAThread]
    static void Main()
    {
        _SmallBasicProgram._Main();
    }
}
