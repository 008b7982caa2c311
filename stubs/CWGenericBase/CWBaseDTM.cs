// Stand-in for the third-party DTM toolkit (CWGenericBase): the COM/FDT registration helpers.
using Microsoft.Win32;

namespace CWGenericBase
{
    /// <summary>
    /// Registration part of the toolkit's DTM base. RegisterAll marks the COM class as an FDT DTM
    /// under the class key that the COM registration hands in; UnregisterAll removes that mark.
    /// </summary>
    public class CWBaseDTM
    {
        /// <summary>
        /// Component category of FDT DTMs.
        /// </summary>
        public const string CCATID_FDTDTM = "{036D1490-387B-11D4-86E1-00E0987270B9}";

        public static void RegisterAll(string key, string classId)
        {
            using (RegistryKey cls = OpenClassKey(key, true))
            {
                cls.CreateSubKey("Implemented Categories\\" + CCATID_FDTDTM).Dispose();
                cls.SetValue("DtmClassId", "{" + classId + "}");
            }
        }

        public static void UnregisterAll(string key, string classId)
        {
            using (RegistryKey cls = OpenClassKey(key, false))
            {
                if (cls == null)
                    return;
                cls.DeleteSubKeyTree("Implemented Categories", false);
                cls.DeleteValue("DtmClassId", false);
            }
        }

        /// <summary>
        /// The key comes as "HKEY_CLASSES_ROOT\CLSID\{...}" (or with HKEY_CURRENT_USER and the like).
        /// </summary>
        private static RegistryKey OpenClassKey(string key, bool create)
        {
            int split = key.IndexOf('\\');
            string hive = key.Substring(0, split);
            string path = key.Substring(split + 1);
            RegistryKey root = hive == "HKEY_CURRENT_USER" ? Registry.CurrentUser
                : hive == "HKEY_LOCAL_MACHINE" ? Registry.LocalMachine : Registry.ClassesRoot;
            return create ? root.CreateSubKey(path) : root.OpenSubKey(path, true);
        }
    }
}
