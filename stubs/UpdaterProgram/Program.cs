// Stand-in for the updater program that a host application carries as an embedded resource; the
// real one is not in this repository. UpdaterExtractor reads only its assembly version, 2.0.0.
System.Console.WriteLine("Updater stand-in 2.0.0");
