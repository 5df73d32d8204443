// Plays the game's part: loads the plug-in and drives the Remix mod list from typed lines.
using System;
using System.Linq;
using BepInEx;
using Menu.Remix;
using UnityEngine;

// Lines are 'focus NAME' or 'KEY MILLISECONDS'; a missing second word throws.
PluginLoader.Load("RemixMenuTweaks.Plugin, RemixMenuTweaks");
new RainWorld().PostModsInit();
MenuModList list = new MenuModList(args);
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ');
    if (words[0] == "focus")
    {
        MenuModList.ModButton button = list.modButtons.First(mod => mod.name == words[1]);
        ConfigContainer.FocusedElement = button;
        list.ScrollToShow(button.index);
    }
    else
    {
        // Example: 'KeypadMinus 300' holds that key about 300 ms, updating each frame.
        Input.Hold(Enum.Parse<KeyCode>(words[0]), int.Parse(words[1]), new ConfigContainer().Update);
    }
    Console.WriteLine(list + ", scroll " + list.scrollPos);
}
