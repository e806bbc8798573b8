// Starts the game's scripts as the engine would, then plays each argument as one event.
Engine.Start();
System.Console.WriteLine(Engine.Describe());
foreach (var e in args)
{
    System.Console.WriteLine("> " + e);
    Engine.Handle(e);
    System.Console.WriteLine(Engine.Describe());
}
