// Stand-in for the Improved Input Config mod: a keybind reads its keyboard key off the stand-in keyboard.
using UnityEngine;

namespace ImprovedInput
{
    public class PlayerKeybind
    {
        private KeyCode _keyboardPreset;

        public static PlayerKeybind Register(string id, string mod, string name, KeyCode keyboardPreset, KeyCode gamepadPreset)
        {
            return new PlayerKeybind { _keyboardPreset = keyboardPreset };
        }

        /// <summary>
        /// Ignores playerNumber; the mod reads that player's own binding.
        /// </summary>
        public bool CheckRawPressed(int playerNumber)
        {
            return Input.GetKey(_keyboardPreset);
        }
    }
}
