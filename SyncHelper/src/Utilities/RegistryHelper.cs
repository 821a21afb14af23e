/*
 * Stores string values in one key under HKEY_LOCAL_MACHINE, optionally one subkey below a fixed
 * base path. The constructor creates the base key, and SetValue and IsKeyExist create the full
 * path before opening it writable. Errors in reads, writes, deletes and lookups become return
 * values; only key creation rethrows.
 */
using System;
using Microsoft.Win32;

namespace SyncHelper.Utilities
{
    class RegistryHelper
    {
        private string _path = @"SOFTWARE\WizardSync2014";

        public RegistryHelper()
        {
            AddKey();
        }

        public RegistryHelper(string key)
            : this()
        {
            // this() has already created only the base key, so this subkey appears only once
            // SetValue or IsKeyExist runs.
            _path = _path + "\\" + key;
        }

        private void AddKey()
        {
            try
            {
                Registry.LocalMachine.CreateSubKey(_path);
            }
            catch (Exception ex)
            {
                throw ex;
            } 
        }

        public string GetValue(string key)
        {
            try
            {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(_path);
                // A missing key or value leaves a null here that throws, so absent data returns ""
                // while an empty stored string returns null.
                string registriesValue = rk.GetValue(key).ToString();
                return String.IsNullOrEmpty(registriesValue) ? null : registriesValue;
            }
            catch (Exception)
            {
                return "";
            }
        }

        public bool SetValue(string key, string value)
        {
            try
            {
                Registry.LocalMachine.CreateSubKey(_path);
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(_path, true);
                rk.SetValue(key, value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Delete()
        {
            try
            {
                // DeleteSubKey throws if the key is missing or has subkeys; both cases report
                // false.
                Registry.LocalMachine.DeleteSubKey(_path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool IsKeyExist(string key)
        {
            try
            {
                Registry.LocalMachine.CreateSubKey(_path);
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(_path, true);
                string[] registriesKey = rk.GetValueNames();
                foreach (string s in registriesKey)
                {
                    if (s == key)
                        return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
