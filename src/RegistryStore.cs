/*
 * Reads, writes and deletes named values under one subkey of a root registry key, which defaults
 * to HKEY_LOCAL_MACHINE. Each operation opens the subkey again from rootKey and subKeyPath, so a
 * change made through either setter takes effect on the next call. Value names are upper-cased for
 * reading, writing and deleting. Failures are logged through ReportError and returned as null,
 * false or 0 instead of being thrown. The enabled flag is only stored and returned; none of these
 * methods read it.
 */
using Microsoft.Win32;
using System;

#pragma warning disable 0168
#pragma warning disable 0169
#pragma warning disable 0219

public sealed class RegistryStore
{
    private bool enabled = false;
    private string subKeyPath = StringTable.Get(655408548);
    private RegistryKey rootKey = Registry.LocalMachine;


    //-----------------------------------------

    public RegistryStore()
    {
  
    }

    public bool GetEnabled()
    {
        return enabled;
    }

    public void SetEnabled(bool value)
    {
        enabled = value;
    }

    public string GetSubKeyPath()
    {
        return subKeyPath;
    }

    public void SetSubKeyPath(string value)
    {
        subKeyPath = value;
    }

    public RegistryKey GetRootKey()
    {
        return rootKey;
    }

    public void SetRootKey(RegistryKey value)
    {
        rootKey = value;
    }

    //-----------------------------------------

    public string ReadValue(string _key)
    {
        // Returns null when the subkey does not exist. The key handle opened here is closed after the read.
        var registryKey = rootKey.OpenSubKey(subKeyPath);
        if (registryKey == null)
        {
            return null;
        }
        try
        {
            // A missing value name gives null without logging; a value that is not a string, such
            // as a DWORD, makes the cast throw, and that is logged and returned as null.
            return (string)registryKey.GetValue(_key.ToUpper());
        }

        catch (Exception ex)
        {
            ReportError(ex, StringTable.Get(655408596) + _key.ToUpper());
            return null;
        }
        finally
        {
            registryKey.Close();
        }
    }

    //-----------------------------------------

    public bool WriteValue(string _key, object _value)
    {
        try
        {
            // CreateSubKey opens the subkey or creates it along with any missing parent keys, so
            // an absent path alone does not make the write fail; other errors, such as lacking
            // write access, are logged and return false.
            using (var registryKey = rootKey.CreateSubKey(subKeyPath))
            {
                registryKey.SetValue(_key.ToUpper(), _value);
            }
            return true;
        }
        catch (Exception ex)
        {
            ReportError(ex, StringTable.Get(655408588) + _key.ToUpper());
            return false;
        }
    }

    //-----------------------------------------

    public bool DeleteValue(string _key)
    {
        try
        {
            // CreateSubKey creates the subkey if it is missing, so deleting from an absent path
            // first creates that path.
            using (var registryKey = rootKey.CreateSubKey(subKeyPath))
            {
                if (registryKey == null)
                {
                    return true;
                }
                // The name is upper-cased as in read and write. Deleting a value that does not exist
                // throws and returns false.
                registryKey.DeleteValue(_key.ToUpper());
                return true;
            }
        }
        catch (Exception ex)
        {
            ReportError(ex, StringTable.Get(655408612) + subKeyPath);
            return false;
        }
    }

    //-----------------------------------------

    public bool DeleteKeyTree()
    {
        try
        {
            var root = rootKey;
            var rkey = root.OpenSubKey(subKeyPath);

            if (rkey != null)
            {
                // The handle opened only to test that the subkey exists is closed before the tree
                // is deleted; an absent subkey counts as success.
                rkey.Close();
                root.DeleteSubKeyTree(subKeyPath);
            }
            return true;
        }
        catch (Exception ex)
        {
            ReportError(ex, StringTable.Get(655408612) + subKeyPath);
            return false;
        }
    }

    //-----------------------------------------

    public int GetSubKeyCount()
    {
        try
        {
            // Counts only the direct child keys; a missing subkey and a failure both return 0, so
            // callers cannot tell them apart.
            using (var registryKey = rootKey.OpenSubKey(subKeyPath))
            {
                if (registryKey != null)
                {
                    return registryKey.SubKeyCount;
                }
                return 0;
            }
        }
        catch (Exception ex)
        {
            ReportError(ex, StringTable.Get(655408413) + subKeyPath);
        }
        return 0;
    }

    //-----------------------------------------

    public int GetValueCount()
    {
        try
        {
            // Counts only the values stored directly under the subkey, with the same 0 result for
            // a missing subkey or a failure.
            using (var registryKey = rootKey.OpenSubKey(subKeyPath))
            {
                if (registryKey != null)
                {
                    return registryKey.ValueCount;
                }
                return 0;
            }
        }
        catch (Exception ex)
        {
            ReportError(ex, StringTable.Get(655408433) + subKeyPath);
        }
        return 0;
    }

    //-----------------------------------------

    private void ReportError(Exception _ex, string _hint)
    {
        // Only the hint and the exception message are logged, not the exception type or stack
        // trace.
        Logger.WriteLog(_hint, _ex.Message);
    }
}
