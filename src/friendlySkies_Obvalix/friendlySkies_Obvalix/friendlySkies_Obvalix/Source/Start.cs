using System;

// The start: Small Basic's compiler made _SmallBasicProgram._Main() the entry point.
internal static class Start
{
    [STAThread]
    static void Main()
    {
        _SmallBasicProgram._Main();
    }
}
