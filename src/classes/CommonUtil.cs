/*
 * Static helpers for string trimming around marker characters, a login check, .NET Framework
 * detection from the registry, TripleDES encryption of strings to Base64 and back, and Office
 * version lookup. The framework checks read the subkeys under the NDP registry key and turn names
 * such as v3.5 into a double plus a service pack number, which hasAppRequiredDotNetVersion
 * compares against the minimum in Constants. encrypt and decrypt share Constants.KEY and
 * Constants.VECTOR and are used as a pair. getWordVersion finds the Word executable through App
 * Paths, first in the user hive and then in the machine hive, and reads its file major version.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace MailMergePlugin.classes {
	class CommonUtil {
        /// <summary>
        /// Version pair compared by checkRequiredDOTNETVersion: FrameworkVersion holds only
        /// major.minor as a double (for example 3.5 or 2.0), and ServicePack holds the registry
        /// "SP" value, which is 0 when absent.
        /// </summary>
        public struct DOTNETVersionInfo {
            public double FrameworkVersion;
            public int ServicePack;
        }

        /// <summary>
        /// Chooses which executable name getComponentPath looks up under App Paths.
        /// </summary>
        public enum OfficeComponent {
            Word,
            Excel,
            PowerPoint,
            Outlook
        }

        /// <summary>
        /// A user id of 0 from Properties.Instance counts as not logged in, and any other value
        /// counts as logged in.
        /// </summary>
        public static bool isLoggedIn() {
            if (Properties.Instance.getUserId() != 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the text strictly between the first startChar and the first endChar. For
        /// example, "a[bc]d" with '[' and ']' gives start 1 and end 4, so Substring(2, 2) returns
        /// "bc". Null comes back as null, and the input is returned unchanged if either char is
        /// missing. The first endChar must come after the first startChar.
        /// </summary>
        public static string substringExcludeBoth(string s, char startChar, char endChar) {
            if (s == null) {
                return s;
            }
            int start = s.IndexOf(startChar);
            int end = s.IndexOf(endChar);
            if (start == -1 || end == -1)
                return s;
            return s.Substring(start + 1, (end - start) - 1);
        }
        /// <summary>
        /// Cuts at the last endChar and drops it, so "a.b.c" with '.' gives "a.b". Null input, or
        /// input without the char, is returned as is.
        /// </summary>
        public static string substringExcludeEnd(string s, char endChar) {
            if (s == null) {
                return s;
            }
            int end = s.LastIndexOf(endChar);
            if (end == -1)
                return s;
            return s.Substring(0, end);
        }
        /// <summary>
        /// Keeps only what follows the last startChar, so "a.b.c" with '.' gives "c". Null input,
        /// or input without the char, is returned as is.
        /// </summary>
        public static string substringExcludeStart(string s, char startChar) {
            if (s == null) {
                return s;
            }
            int start = s.LastIndexOf(startChar);
            if (start == -1)
                return s;
            return s.Substring(start + 1);
        }
        /// <summary>
        /// Cuts like substringExcludeEnd but keeps the last endChar, so "a.b.c" with '.' gives
        /// "a.b.".
        /// </summary>
        public static string substringIncludeEnd(string s, char endChar) {
            if (s == null) {
                return s;
            }
            int end = s.LastIndexOf(endChar);
            if (end == -1)
                return s;
            return s.Substring(0, end + 1);
        }

        /// <summary>
        /// Returns true as soon as any registered framework subkey is newer than required, or is
        /// equal with at least the required service pack. Returns false if none qualifies or if the
        /// NDP key cannot be read, and the error is logged in that case.
        /// </summary>
        public static bool checkRequiredDOTNETVersion(DOTNETVersionInfo required) {
            bool retVal = false;
            double versionNum = 0;
            int SPNum = 0;

            try {
                RegistryKey NetFrameworkKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP", false);

                // Iterate though the subkeys to determine registered
                // versions of the .NET Framework

                string[] frameworkVersions = NetFrameworkKey.GetSubKeyNames();
                foreach (string frameVersion in frameworkVersions) {

                    // Reset for each subkey so that a failed parse or a missing SP value cannot
                    // carry over from the previous version.
                    versionNum = 0;
                    SPNum = 0;
                    string version = string.Empty;

                    try {
                        // Drops the leading "v" and keeps major.minor. For example, "v2.0.50727"
                        // becomes "2.0.50727"; the dot searched from index 2 is at 3, and removing
                        // Length - 3 = 6 characters from there leaves "2.0". Names of three
                        // characters or fewer after trimming, such as "v4" or "v3.5", are parsed
                        // as they stand.
                        string trimmedFrameVersion = frameVersion.Remove(0, 1);
                        if (trimmedFrameVersion.Length > 3) {
                            version = trimmedFrameVersion.Remove((trimmedFrameVersion.IndexOfAny(".".ToCharArray(), 2)), 
                                                                trimmedFrameVersion.Length - 3);
                        }
                        else {
                            version = trimmedFrameVersion;
                        }

                        // TryParse leaves versionNum at 0 for names that are not numbers, so such
                        // subkeys compare as version 0.
                        double.TryParse(version, NumberStyles.Float, CultureInfo.InvariantCulture, out versionNum);
                    }
                    catch {
                        // Remove throws when a longer name has no dot after index 2, and the
                        // subkey is then treated as version 0.
                        versionNum = 0;
                    }

                    try {
                        using (RegistryKey versionKey = NetFrameworkKey.OpenSubKey(frameVersion)) {
                            // A missing "SP" value defaults to 0. An unreadable subkey is passed
                            // over by the empty catch, which leaves SPNum at 0.
                            SPNum = Convert.ToInt32(versionKey.GetValue("SP", 0));
                        }
                    } 
                    catch {}

                    // A newer framework, or the same one with a later service pack, meets it too.
                    if ((versionNum > required.FrameworkVersion) || ((versionNum == required.FrameworkVersion) && (SPNum >= required.ServicePack))) {
                        retVal = true;
                        break;
                    }
                } // for
                NetFrameworkKey.Close();
            } 
            catch (Exception ex) {
                // Any failure, for example a missing NDP key (a null reference) or denied access,
                // leaves retVal false. A SecurityException adds a note that names the registry
                // key.
                string _ex = "Error occured:" + ex.Message;
                if (ex is System.Security.SecurityException) {
                    _ex = _ex + "\n Unable to find .NET Framework version. \n The user does not have the permissions required to access the registry key:\nHKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\NET Framework Setup\\NDP";
                }

                Logger.log("checkRequiredDOTNETVersion: " + _ex);
            }
            return retVal;
        }
        public static DOTNETVersionInfo getLatestDOTNETVersion() {
            DOTNETVersionInfo retValue;
            retValue.FrameworkVersion = 0;
            retValue.ServicePack = 0;

            try {
                RegistryKey NetFrameworkKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP", false);

                // Iterate though the subkeys to determine registered
                // versions of the .NET Framework

                string[] frameworkVersions = NetFrameworkKey.GetSubKeyNames();

                // Only the major and minor numbers are read: "v2.0.50727" gives 2.0.
                double versionNum = Convert.ToDouble(System.Text.RegularExpressions.Regex.Match(frameworkVersions[frameworkVersions.Length - 1].Remove(0, 1), @"^\d+(\.\d+)?").Value, System.Globalization.CultureInfo.InvariantCulture);
                retValue.FrameworkVersion = versionNum;

                // The service pack read is guarded on its own, so a failure here keeps the version
                // already stored and leaves ServicePack at 0.
                int SPNum = 0;
                try {
                    using (RegistryKey versionKey = NetFrameworkKey.OpenSubKey(frameworkVersions[frameworkVersions.Length - 1])) {
                        SPNum = Convert.ToInt32(versionKey.GetValue("SP", 0));
                    }
                }
                catch {}
                retValue.ServicePack = SPNum;
                NetFrameworkKey.Close();
            }
            catch (Exception ex) {
                string _ex = "Error occured:" + ex.Message;
                if (ex is System.Security.SecurityException) {
                    _ex = _ex + "\n Unable to find .NET Framework version. \n The user does not have the permissions required to access the registry key:\nHKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\NET Framework Setup\\NDP";
                }

                Logger.log("getLatestDOTNETVersion: " + _ex);
            }

            return retValue;
        }

        /// <summary>
        /// Checks the installed frameworks against the minimum held in
        /// Constants.DOT_NET_FRAMEWORK_VERSION and Constants.DOT_NET_SERVICE_PACK.
        /// </summary>
        public static bool hasAppRequiredDotNetVersion() {
            DOTNETVersionInfo app_required;
            app_required.FrameworkVersion = Constants.DOT_NET_FRAMEWORK_VERSION;
            app_required.ServicePack = Constants.DOT_NET_SERVICE_PACK;

            return CommonUtil.checkRequiredDOTNETVersion(app_required);
        }

        /// <summary>
        /// Encrypts with TripleDES using Constants.KEY and Constants.VECTOR and returns the result
        /// as Base64. Null or empty input is logged and rejected with ArgumentNullException.
        /// </summary>
        public static string encrypt(string originalString) {
            if (String.IsNullOrEmpty(originalString)) {
                Logger.log("encrypt: " + originalString);
                throw new ArgumentNullException("The string which needs to be encrypted can not be null.");
            }
            TripleDESCryptoServiceProvider cryptoProvider = new TripleDESCryptoServiceProvider();
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoProvider.CreateEncryptor(Constants.KEY, Constants.VECTOR), CryptoStreamMode.Write);
            StreamWriter writer = new StreamWriter(cryptoStream);
            writer.Write(originalString);
            // The writer must be flushed before FlushFinalBlock so that its buffered characters
            // reach the CryptoStream. FlushFinalBlock then pads and writes the last cipher block;
            // without it the output would be cut short.
            writer.Flush();
            cryptoStream.FlushFinalBlock();
            writer.Flush();
            // GetBuffer can be longer than the data written, so only the first Length bytes are
            // encoded.
            return Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
        }

        /// <summary>
        /// Base64-decodes the input, decrypts it with the same key and vector as encrypt, and reads
        /// the whole plaintext. Null or empty input is logged and rejected.
        /// </summary>
        public static string decrypt(string cryptedString) {
            if (String.IsNullOrEmpty(cryptedString)) {
                Logger.log("decrypt: " + cryptedString);
                throw new ArgumentNullException("The string which needs to be decrypted can not be null.");
            }
            TripleDESCryptoServiceProvider cryptoProvider = new TripleDESCryptoServiceProvider();
            MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(cryptedString));
            CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoProvider.CreateDecryptor(Constants.KEY, Constants.VECTOR), CryptoStreamMode.Read);
            StreamReader reader = new StreamReader(cryptoStream);
            return reader.ReadToEnd();
        }

        /// <summary>
        /// Returns the version of the assembly that contains this code, as four dot-separated
        /// numbers.
        /// </summary>
        public static string getOfficePluginVersion() {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Maps the file major version of the Word executable to a label. Any other version, or an
        /// executable that cannot be found, gives an empty string. Each comparison reads the file's
        /// version info again.
        /// </summary>
        public static string getWordVersion() {
            string path = getComponentPath(CommonUtil.OfficeComponent.Word);
            string type = "";

            if (getMajorVersion(path) == 13)
                type = "Word 2007";
            else if (getMajorVersion(path) == 12)
                type = "Word 2007";
            else if (getMajorVersion(path) == 11)
                type = "Word 2003";

            return type;
        }

        /// <summary>
        /// Returns the default value of the App Paths entry for the component's executable. It
        /// looks in the current user hive first and in the local machine hive only if that found
        /// nothing, and returns an empty string when neither has the entry.
        /// </summary>
        private static string getComponentPath(OfficeComponent _component) {
            string path = string.Empty;
            string key = string.Empty;

            switch (_component) {
                case OfficeComponent.Word:
                    key = "winword.exe";
                    break;
                case OfficeComponent.Excel:
                    key = "excel.exe";
                    break;
                case OfficeComponent.PowerPoint:
                    key = "powerpnt.exe";
                    break;
                case OfficeComponent.Outlook:
                    key = "outlook.exe";
                    break;
            }
            //search in HKEY_CURRENT_USER [first to consider installations that are Run from My Computer]
            RegistryKey regKey = Registry.CurrentUser;

            try {
                // OpenSubKey returns null for a missing entry, which leaves regKey null so it is
                // not closed below. A missing default value makes ToString throw, and the empty
                // catch swallows that.
                regKey = regKey.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\" + key, false);
                if (regKey != null) {
                    path = regKey.GetValue(string.Empty).ToString();
                }
            }
            catch {
            }
            if (regKey != null) {
                regKey.Close();
            }
            //search in HKEY_LOCAL_MACHINE [second to consider installations that are Installed on First Use]
            regKey = Registry.LocalMachine;

            if (string.IsNullOrEmpty(path)) {
                try {
                    regKey = regKey.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\" + key, false);
                    if (regKey != null) {
                        path = regKey.GetValue(string.Empty).ToString();
                    }
                }
                catch {
                }
            }

            if (regKey != null) {
                regKey.Close();
            }
            return path;
        }

        /// <summary>
        /// Returns 0 for an empty path or a missing file, since File.Exists is then false, and also
        /// when reading the version info fails, which is logged.
        /// </summary>
        private static int getMajorVersion(string _path) {
            int version = 0;
            if (System.IO.File.Exists(_path)) {
                try {
                    System.Diagnostics.FileVersionInfo myFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(_path);
                    version = myFileVersionInfo.FileMajorPart;
                } catch (Exception ex) {
                    Logger.log("getMajorVersion: " + ex.Message);
                }
            }
            return version;
        }
	} // end class
}
