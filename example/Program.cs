using System;
using UnityEngine;

// The start: builds the lobby scene and reads commands from standard input (see Lobby_Scene.Run).
Lobby_Scene.Build();
Console.WriteLine("Lobby ready. Commands: OBJECT MESSAGE [ARG], wait SECONDS, show OBJECT, spawn OBJECT, quit");
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
{
	try
	{
		Lobby_Scene.Run(line);
	}
	catch (Exception e)
	{
		Console.WriteLine("[error] " + (e.InnerException ?? e).Message);
	}
}
