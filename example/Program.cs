// The start: opens Main, then reads commands, one a line, until their end or until a script quits.
using System;

var host = new Host();
host.Load("Main");
string line;
while (!UnityEngine.Engine.quit && (line = Console.ReadLine()) != null)
{
    host.Do(line);
}
