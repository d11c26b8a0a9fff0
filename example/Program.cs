// The host: loads the scene against the server given, runs about 60 frames a second and hands each typed
// line NAME [ARG] to /Main as Unity's buttons and fields would; quit (or the end of input) ends it.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

Scene.Load(args.Length > 0 ? args[0] : "http://127.0.0.1:8080");
var typed = new BlockingCollection<string>();
new Thread(() =>
{
	string line;
	while ((line = Console.ReadLine()) != null)
		typed.Add(line);
	typed.Add("quit");
}) { IsBackground = true }.Start();

while (true)
{
	Engine.Frame();
	while (typed.TryTake(out var line))
	{
		if (line.Trim() == "quit")
			return;
		var words = line.Trim().Split(' ', 2);
		if (words[0] != "")
			GameObject.Find("/Main").SendMessage(words[0], words.Length > 1 ? words[1] : null);
	}
	Thread.Sleep(16);
}
