// The host's part: plays Burd from typed commands, one a line (see README), until the input ends or
// the game quits, then saves PlayerPrefs.
using System;
using UnityEngine;

Game.Start();
string line;
while (Application.isPlaying && (line = Console.ReadLine()) != null)
{
    string answer = Game.Run(line);
    if (answer != "")
    {
        Console.WriteLine(answer);
    }
}
PlayerPrefs.Save();
