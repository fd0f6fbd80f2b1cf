// Stand-in for the UnbiasedTime plugin: plain working replacement written from the game's calls; not the plugin's code. It reads the machine's clock.
using System;

public class UnbiasedTime
{
    public static UnbiasedTime Instance { get; } = new UnbiasedTime();

    UnbiasedTime() { }

    public DateTime Now() => DateTime.Now;
}
