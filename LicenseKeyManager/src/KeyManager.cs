/*
 * Issues, decodes and stores encrypted license strings, each tied to a network adapter address and
 * a system type. Generation builds a '|'-separated plain text whose first field is a three-part
 * ','-separated header, then encrypts it with AES-256 through EncrypttoDecrypt. GetLicense and
 * Validation decrypt and split that same layout. Registration reads a license file, checks that
 * its address belongs to an adapter on this machine, and stores the raw string and a start date
 * under a registry subkey named after the system type. GetLicenses reads those subkeys back into
 * LicenseInfo objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;
using Cryptograph;
using LicenseKeyStandard;
using Microsoft.Win32;

namespace LicenseKeyManager
{
    public class KeyManager
    {
        /// <summary>
        /// Licenses are kept under this HKLM key, one subkey per system type name.
        /// </summary>
        const string RegistryPath = @"SOFTWARE\Renmevik";
        const string StartTimeKey = "LicenseStartTime";
        const string LicenseInfoKey = "LicenseStr";
        const string SecurityToken = "SECURITY_TOKEN_PLACEHOLDER";

        /// <summary>
        /// Only the names checked here are recognised, compared exactly and case-sensitively.
        /// SMRENERGY, BluFlexKIS and the later members fall through to Unknown, which Registration
        /// then rejects as InvalidSystem.
        /// </summary>
        static SystemType StringToSystemType(string system)
        {
            if (system == nameof(SystemType.SI))
                return SystemType.SI;
            else if(system == nameof(SystemType.FMS))
                return SystemType.FMS;
            else if (system == nameof(SystemType.BEMS_Basic))
                return SystemType.BEMS_Basic;
            else if (system == nameof(SystemType.BEMS_Professional))
                return SystemType.BEMS_Professional;
            else if (system == nameof(SystemType.BEMS_Enterprise))
                return SystemType.BEMS_Enterprise;
            else if (system == nameof(SystemType.ZEBS))
                return SystemType.ZEBS;
            else if (system == nameof(SystemType.Master))
                return SystemType.Master;
            else
                return SystemType.Unknown;
        }

        /// <summary>
        /// Opens the key writable and creates it on first use, so a missing key is never returned
        /// as null.
        /// </summary>
        static RegistryKey GetMainRegistryKey()
        {
            try
            {
                RegistryKey parent = Registry.LocalMachine.OpenSubKey(RegistryPath, true);
                if (parent == null)
                    parent = Registry.LocalMachine.CreateSubKey(RegistryPath, true);

                return parent;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same open-or-create pattern one level below RegistryPath. Registration passes a
        /// system type name, so "FMS" yields the FMS subkey.
        /// </summary>
        static RegistryKey GetSubRegistryKey(string subKey)
        {
            try
            {
                RegistryKey parent = GetMainRegistryKey();

                RegistryKey result = parent.OpenSubKey(subKey, true);
                if (result == null)
                    result = parent.CreateSubKey(subKey, true);

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns null rather than throwing when the layout does not match. It needs exactly five
        /// '|' fields and a three-part header with the fixed strings and the version name V1.
        /// Decryption and date conversion errors still propagate. StartDate is left at MinValue for
        /// GetLicenses to fill.
        /// </summary>
        static LicenseInfo GetLicense(string encrypt)
        {
            LicenseInfo info = null;

            try
            {
                var decrpyt = EncrypttoDecrypt.Aes256Decrypt(encrypt);

                // Character 124 is '|' and 44 is ','. These are the separators that Generation
                // writes.
                var splits = decrpyt.Split((char)124);
                if (splits.Length > 2)
                {
                    var headers = splits[0].Split((char)44);
                    if (headers.Length == 3 &&
                        headers[0] == "Renmevik License System" &&
                        headers[1] == "RENMEVIK" &&
                        headers[2] == Enum.GetName(typeof(LicenseKeyVersion),LicenseKeyVersion.V1) &&
                        splits.Length == 5)
                    { 
                        info = new LicenseInfo()
                        {
                            LicenseId = splits[1],
                            IssuedDate = Convert.ToDateTime(splits[2]),
                            PhysicalAddress = splits[3],
                            SystemType = StringToSystemType(splits[4]),
                            StartDate = DateTime.MinValue
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return info;
        }

        /// <summary>
        /// Looser than GetLicense. It checks only the first two header parts and requires at least
        /// three fields, so any version name and any field count above two pass.
        /// </summary>
        public static bool Validation(string encrypt)
        {
            try
            {
                var decrpyt = EncrypttoDecrypt.Aes256Decrypt(encrypt);

                var splits = decrpyt.Split((char)124);
                if (splits.Length > 2)
                {
                    var headers = splits[0].Split((char)44);
                    if (headers.Length == 3 &&
                        headers[0] == "Renmevik License System" &&
                        headers[1] == "RENMEVIK")
                    { 
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return false;
        }

        public static string Generation(string securityToken, Guid licenseId, LicenseKeyVersion version, string physicalAddress, SystemType system)
        {
            if (securityToken != SecurityToken)
                throw new ArgumentException("유효하지 않은 보안 토큰입니다.", nameof(securityToken));

            // The pattern accepts six colon-separated hex pairs, such as "00:1a:2b:3c:4d:5e".
            Regex regex = new Regex("([0-9a-fA-F]{2}:){5}[0-9a-fA-F]{2}");
            if (!regex.IsMatch(physicalAddress))
                throw new ArgumentException("유효하지 않은 MAC 주소 형식입니다.", nameof(physicalAddress));

            // Removing the colons and uppercasing turns "00:1a:2b:3c:4d:5e" into "001A2B3C4D5E".
            // PhysicalAddress.ToString produces this same form, so the Contains check in
            // Registration can match it.
            physicalAddress = physicalAddress.Replace(":", "");
            physicalAddress = physicalAddress.ToUpper();

            var header = new StringBuilder();
            header.Append("Renmevik License System");
            header.Append(",");
            header.Append("RENMEVIK");
            header.Append(",");
            header.Append(string.Format("{0}", version));

            var builder = new StringBuilder();
            // For any version other than V1 the builder stays empty, and the encrypted empty text
            // is returned.
            if (version == LicenseKeyVersion.V1)
            {
                builder.Append(header.ToString());
                builder.Append("|");
                builder.Append(string.Format("{0}", licenseId));
                builder.Append("|");
                // The issue date is the day the license is generated, not a parameter. GetLicense
                // reads it back with Convert.ToDateTime.
                builder.Append(string.Format("{0:yyyy-MM-dd}", DateTime.Today));
                builder.Append("|");
                builder.Append(physicalAddress);
                builder.Append("|");
                builder.Append(system);
            }

            try
            {
                return EncrypttoDecrypt.Aes256Encrypt(builder.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Each address is uppercase hex without separators, which is the form Generation stores in
        /// a license.
        /// </summary>
        public static List<string> GetMacAddresses()
        {
            return NetworkInterface.GetAllNetworkInterfaces().Select(s => s.GetPhysicalAddress().ToString()).ToList();
        }

        public static List<LicenseInfo> GetLicenses()
        {
            var result = new List<LicenseInfo>();
            try 
            { 
            RegistryKey pare = Registry.LocalMachine.OpenSubKey(RegistryPath);
            if (pare != null) 
            { 
                // Every subkey is treated as a license slot except the one whose lowercased name
                // is excluded here.
                string[] subKeyNames = pare.GetSubKeyNames().Where(w => w.ToLower() != "zenersys").ToArray();
                for (int i = 0; i < subKeyNames.Length; i++) 
                { 
                    // The subkey is opened read-only, because this path only reads values.
                    RegistryKey subKey = pare.OpenSubKey(subKeyNames[i]);
                    var licenseInfo = subKey.GetValue(LicenseInfoKey);
                    if (licenseInfo != null)
                    { 
                        var info = GetLicense(licenseInfo.ToString());
                        if (info != null)
                        {
                            var startTime = subKey.GetValue(StartTimeKey);
                            // Licenses that GetLicense rejects are left out of the result without
                            // any error. So are licenses with no stored start time.
                            if (startTime != null)
                            {
                                // Reads back the yyyy-MM-dd text that Registration writes, using
                                // DateTime.Parse with the current culture.
                                info.StartDate = DateTime.Parse(startTime.ToString());

                                result.Add(info);
                            }
                        }
                    }
                } 
            }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// The order of checks decides the result. An undecodable layout gives InvalidLicense, an
        /// address not on this machine gives InvalidMacAddress, and an unmapped type gives
        /// InvalidSystem. File read and decryption exceptions propagate to the caller.
        /// </summary>
        public static RegistrationResult Registration(string path)
        {
            try
            {
                var licenseStr = System.IO.File.ReadAllText(path);

                var info = GetLicense(licenseStr);
                if (info != null)
                {
                    var macs = GetMacAddresses();

                    if (macs.Contains(info.PhysicalAddress) == true)
                    {
                        var subKey = GetSubRegistryKey(Enum.GetName(typeof(SystemType), info.SystemType));
                        if (info.SystemType != SystemType.Unknown)
                        {
                            // Registering again for the same system type overwrites both values
                            // and resets the start date to today.
                            subKey.SetValue(StartTimeKey, string.Format("{0:yyyy-MM-dd}", DateTime.Now));
                            subKey.SetValue(LicenseInfoKey, licenseStr);

                            return RegistrationResult.Success;
                        }
                        else
                        {
                            return RegistrationResult.InvalidSystem;
                        }
                    }
                    else
                    {
                        return RegistrationResult.InvalidMacAddress;
                    }
                }
                else
                {
                    return RegistrationResult.InvalidLicense;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

    /// <summary>
    /// GetLicense fills these properties from the decrypted text, and GetLicenses sets StartDate
    /// from the registry.
    /// </summary>
    public class LicenseInfo
    {
        public string LicenseId { get; set; }

        public string PhysicalAddress { get; set; }

        public SystemType SystemType { get; set; }

        public DateTime IssuedDate { get; set; }

        public DateTime StartDate { get; set; }

        public override string ToString()
        {
            // LicenseId holds the Guid text that Generation wrote in lowercase "D" format. This
            // returns the system type in brackets followed by that Guid in uppercase, for example
            // "[FMS] " plus the Guid.
            return $"[{SystemType}] {LicenseId.ToUpper()}";
        }
    }

    /// <summary>
    /// Each member has an explicit value, and StringToSystemType maps only part of them.
    /// </summary>
    public enum SystemType
    {
        Unknown = 0,
        SI = 2,
        FMS = 3,
        BEMS_Basic = 4,
        BEMS_Professional = 5,
        BEMS_Enterprise = 6,
        ZEBS = 7,
        SMRENERGY = 8,
        BluFlexKIS = 9,
        ElectEnergy = 10,
        FireProtection = 11,
        SecureZone = 12,

        Master = 1003
    }

    /// <summary>
    /// The numbers are explicit, so reordering the members does not change their meaning. Unknown
    /// is 5 even though it is listed last.
    /// </summary>
    public enum RegistrationResult
    {
        Success = 0,
        InvalidMacAddress = 1,
        InvalidSystem = 2,
        Already = 3,
        InvalidLicense = 4,
        Failure = 6,
        Illegal = 7,

        Unknown = 5
    }
}
