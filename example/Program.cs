// The start: loads the loading scene, which loads the game scene, then plays frames from standard input.
using System;
using System.Globalization;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Game.Start();
Console.WriteLine(Game.Status());
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine(Game.Play(line));
}
