// Stand-in for the suite's updater OrfoUpdate.exe, which OrfoSetupForm.button3_Click starts.
// The real updater and its server can't be had here: this one only says that it was run.
using System;

class OrfoUpdate
{
    static void Main(string[] args)
    {
        Console.WriteLine("OrfoUpdate: started " + Environment.GetCommandLineArgs()[0] + " " + String.Join(" ", args));
    }
}
