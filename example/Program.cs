using System;

Game.Load();
Console.WriteLine(Game.Screen());
string command;
while ((command = Console.ReadLine()) != null && Game.Run(command))
{
    Console.WriteLine(Game.Screen());
}
