/*
 * Adds keyboard controls to the Remix mod list that move the focused mod one place up or down in
 * the selection order, repeating while the key is held. Once mods have finished loading, it hooks
 * the config container's per-frame update, which polls two registered keybinds, and hooks the
 * list's scroll-to-show method. MoveMod swaps select orders with the neighbouring mod, refreshes
 * the list and then scrolls through ScrollToMod. The scroll hook drops every scroll-to-show call
 * except those made while ScrollToMod has its static flag set.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Security.Permissions;
using Menu.Remix;
using UnityEngine;
using BepInEx;
using ImprovedInput;


namespace RemixMenuTweaks
{
    [BepInPlugin(Author + "." + ModID, ModName, Version)]
    class Plugin : BaseUnityPlugin
    {
        private const string Version = "1.1.0";
        private const string ModName = "Remix Menu Tweaks";
        private const string ModID = "RemixMenuTweaks";
        private const string Author = "talsalix";

        /// <summary>
        /// Registered once when the class is initialised, defaulting to keypad plus and minus with
        /// no alternate key.
        /// </summary>
        private static readonly PlayerKeybind s_shiftUp = PlayerKeybind.Register("RemixMenuTweaks:ShiftUp", ModName, "Shift Up", KeyCode.KeypadPlus, KeyCode.None);
        private static readonly PlayerKeybind s_shiftDown = PlayerKeybind.Register("RemixMenuTweaks:ShiftDown", ModName, "Shift Down", KeyCode.KeypadMinus, KeyCode.None);

        /// <summary>
        /// Per-direction state: "pressed" means a move has been done for the current press, turbo
        /// switches on after a hold of more than 500 ms, and each timer measures the hold or the
        /// repeat gap.
        /// </summary>
        private static bool s_shiftUpPressed;
        private static bool s_turboUpEnabled;
        private static readonly Stopwatch s_shiftUpTimer = new Stopwatch();
        private static bool s_shiftDownPressed;
        private static bool s_turboDownEnabled;
        private static readonly Stopwatch s_shiftDownTimer = new Stopwatch();

        /// <summary>
        /// Only true for the duration of ScrollToMod, so that ScrollToShowOff lets that one call
        /// through.
        /// </summary>
        private static bool s_actuallyScroll;

        public void OnEnable()
        {
            On.RainWorld.PostModsInit += PostModsInit;
        }

        private void PostModsInit(On.RainWorld.orig_PostModsInit orig, RainWorld self)
        {
            orig.Invoke(self);
            // Installed after the original PostModsInit has run, so every later scroll-to-show
            // call on any mod list goes through ScrollToShowOff.
            On.Menu.Remix.MenuModList.ScrollToShow += ScrollToShowOff;
            On.Menu.Remix.ConfigContainer.Update += ConfigContainerUpdate;
        }

        private static void ConfigContainerUpdate(On.Menu.Remix.ConfigContainer.orig_Update orig, ConfigContainer self)
        {
            orig.Invoke(self);
            // Acts only when the focused element is a mod button whose selection is enabled, and
            // always after the original update has run.
            if (ConfigContainer.FocusedElement is not MenuModList.ModButton entry)
            {
                return;
            }
            if (!entry.selectEnabled)
            {
                return;
            }
            HandleShiftUp(entry);
            HandleShiftDown(entry);
        }

        private static void HandleShiftUp(MenuModList.ModButton entry)
        {
            // Trace: the first pressed frame moves once and starts the timer. After 500 ms held,
            // turbo turns on. From then on, each time more than 50 ms passes, "pressed" is cleared
            // and the timer is restarted, so the next frame moves again.
            if (s_shiftUp.CheckRawPressed(0))
            {
                if (!s_shiftUpPressed)
                {
                    MoveMod(entry, up: true);
                    s_shiftUpPressed = true;
                    if (!s_turboUpEnabled)
                    {
                        s_shiftUpTimer.Restart();
                    }
                }
                else if (s_turboUpEnabled)
                {
                    if (s_shiftUpTimer.ElapsedMilliseconds > 50)
                    {
                        s_shiftUpPressed = false;
                        s_shiftUpTimer.Restart();
                    }
                }
                else if (s_shiftUpTimer.ElapsedMilliseconds > 500)
                {
                    s_turboUpEnabled = true;
                }
            }
            else if (s_shiftUpPressed || s_turboUpEnabled)
            {
                s_shiftUpPressed = false;
                s_turboUpEnabled = false;
                s_shiftUpTimer.Stop();
            }
        }

        private static void HandleShiftDown(MenuModList.ModButton entry)
        {
            // Mirrors HandleShiftUp with its own flags and timer, so both directions can be held
            // independently.
            if (s_shiftDown.CheckRawPressed(0))
            {
                if (!s_shiftDownPressed)
                {
                    MoveMod(entry, up: false);
                    s_shiftDownPressed = true;
                    if (!s_turboDownEnabled)
                    {
                        s_shiftDownTimer.Restart();
                    }
                }
                else if (s_turboDownEnabled)
                {
                    if (s_shiftDownTimer.ElapsedMilliseconds > 50)
                    {
                        s_shiftDownPressed = false;
                        s_shiftDownTimer.Restart();
                    }
                }
                else if (s_shiftDownTimer.ElapsedMilliseconds > 500)
                {
                    s_turboDownEnabled = true;
                }
            }
            else if (s_shiftDownPressed || s_turboDownEnabled)
            {
                s_shiftDownPressed = false;
                s_turboDownEnabled = false;
                s_shiftDownTimer.Stop();
            }
        }

        private static void MoveMod(MenuModList.ModButton entry, bool up)
        {
            // Looks for the button whose select order is one lower (up) or one higher (down). At
            // either end of the order none matches and nothing changes.
            MenuModList.ModButton neighbour = entry._list.modButtons.FirstOrDefault(button => button.selectOrder == entry.selectOrder + (up ? -1 : 1));
            if (neighbour is null)
            {
                return;
            }
            // Swaps the two orders, e.g. entry 5 and neighbour 4 become 4 and 5 when moving up.
            neighbour.selectOrder += up ? 1 : -1;
            entry.selectOrder += up ? -1 : 1;
            entry._list.RefreshAllButtons();
            entry._list.SwitchSelectMode(false);
            ScrollToMod(entry);
        }

        private static void ScrollToMod(MenuModList.ModButton entry)
        {
            s_actuallyScroll = true;
            // Scrolls to the enabled mod one order above the moved entry. When the entry is now
            // first, none matches and no scroll happens.
            MenuModList.ModButton modAbove = entry._list.sortedModButtons.Where(button => button.selectEnabled).FirstOrDefault(button => button.selectOrder == entry.selectOrder - 1);

            if (modAbove is not null)
            {
                entry._list.ScrollToShow(modAbove.index);
            }
            s_actuallyScroll = false;
        }

        private static void ScrollToShowOff(On.Menu.Remix.MenuModList.orig_ScrollToShow orig, MenuModList self, int targetIndex)
        {
            if (s_actuallyScroll)
            {
                // Shrinks the visible count by 3 only for the original call and then restores it.
                // When the flag is off, the original method is never invoked.
                MenuModList._scrollVisible -= 3;
                orig.Invoke(self, targetIndex);
                MenuModList._scrollVisible += 3;
            }
        }
    }
}
