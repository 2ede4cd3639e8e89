// Stand-in for the game's base class: its scene reload, showing the date the new scene reads.
using System;

public static class ADOBase
{
    public static void RestartScene()
    {
        Console.WriteLine("Scene restarted; it reads " + DateTime.Now);
    }
}
