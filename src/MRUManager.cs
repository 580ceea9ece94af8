/*
 * Keeps a most-recently-used list of up to five .ecc file paths for the current user, loaded from
 * the registry once when the shared instance is first requested. AddFile moves a path to the front
 * and trims the oldest, while RemoveFile drops it. Changes stay in memory until SaveToRegistry
 * rewrites the stored values. GetMRUList hands out the live list, so edits made through it change
 * this state directly.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace EasyConnect
{
    public class MRUManager
    {
        private const int MAX_MRU_COUNT = 5;

        private const String MRU_REGPATH = "Software\\Obmelin\\EasyConnect\\MRU";
        private const String MRU_ENTRY_NAME = "File";

        private List<String> MRUFiles;

        private static MRUManager instance = null;

        public static MRUManager Instance()
        {
            if (instance == null)
                instance = new MRUManager();
            return instance;
        }

        private MRUManager()
        {
            loadMRUFromRegistry();
        }

        private void loadMRUFromRegistry()
        {
            MRUFiles = new List<string>();
            RegistryKey RegKey = Registry.CurrentUser.OpenSubKey(MRU_REGPATH, true);
            if (RegKey != null)
            {
                for (int idx = 0; idx < MAX_MRU_COUNT; idx++)
                {
                    // Values File0 to File4 are read in order, and a missing value becomes an
                    // empty string. Empty values and names not ending in .ecc (any case) are
                    // skipped, so gaps close up in the list.
                    String fileName = Convert.ToString(RegKey.GetValue(MRU_ENTRY_NAME + idx, String.Empty));
                    if (!String.IsNullOrEmpty(fileName) && fileName.ToLower().EndsWith(".ecc"))
                    {
                        MRUFiles.Add(fileName);
                    }
                }
            }
        }

        public List<String> GetMRUList()
        {
            return MRUFiles;
        }

        public void SaveToRegistry()
        {
            RegistryKey RegKey = Registry.CurrentUser.CreateSubKey(MRU_REGPATH);
            if (RegKey != null)
            {
                //delete entries first
                for (int idx = 0; idx < MAX_MRU_COUNT; idx++)
                {
                    // All five slots are cleared first so that old values don't outlast a shorter
                    // list. For example, saving three entries over five removes File3 and File4.
                    RegKey.DeleteValue(MRU_ENTRY_NAME + idx, false);
                }

                for (int idx = 0; idx < MRUFiles.Count; idx++)
                {
                    RegKey.SetValue(MRU_ENTRY_NAME + idx, MRUFiles[idx]);
                }
            }
        }

        public void AddFile(String file)
        {
            //remove if exist
            RemoveFile(file);
            
            // After the removal, the list is cut to four entries so the insert leaves at most
            // five. The oldest entries, at the end, go first.
            while (MRUFiles.Count >= MAX_MRU_COUNT)
                MRUFiles.RemoveAt(MRUFiles.Count - 1);

            MRUFiles.Insert(0, file);
        }

        public void RemoveFile(String file)
        {
            // Remove deletes only the first match, so looping clears duplicates. The match is
            // case-sensitive.
            while (MRUFiles.Contains(file))
            {
                MRUFiles.Remove(file);
            }
        }

    }
}
