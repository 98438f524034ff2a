using System;
using Microsoft.Win32;

namespace ObroVik.Extensions
{
    // The switches an add-in can set under its own registry key (HKEY_CURRENT_USER\<add-in key>) to turn off
    // parts of the framework; a value of 1 turns the switch on.
    internal class RegistrySettings
    {
        internal static bool DisableWndProcHook = false;
        internal static bool DisableRetWndProcHook = false;
        internal static bool DisableGetMessageHook = false;
        internal static bool DisableKeyboardHook = false;
        internal static bool StartIntResourceNET = false;

        internal static void Load(string registryKeyName)
        {
            if (string.IsNullOrEmpty(registryKeyName)) return;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryKeyName))
            {
                if (key == null) return;
                DisableWndProcHook = ReadSwitch(key, "DisableWndProcHook");
                DisableRetWndProcHook = ReadSwitch(key, "DisableRetWndProcHook");
                DisableGetMessageHook = ReadSwitch(key, "DisableGetMessageHook");
                DisableKeyboardHook = ReadSwitch(key, "DisableKeyboardHook");
                StartIntResourceNET = ReadSwitch(key, "StartIntResourceNET");
            }
        }

        private static bool ReadSwitch(RegistryKey key, string name)
        {
            return Convert.ToInt32(key.GetValue(name, 0)) == 1;
        }
    }
}
