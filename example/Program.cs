using System;
using UnityEngine;

// Plays the engine's part: registers the scenes in build order, loads the first, runs a frame and
// then reads the player's commands from standard input.
Scenes.Register();
Host.Load(0);
Host.Frame();
string line;
while ((line = Console.ReadLine()) != null && Commands.Run(line))
{
}
