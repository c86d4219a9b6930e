/*
 * Decides at construction whether the machine holds a usable licence. It fetches the installed
 * keys and the adapter MAC strings from KeyManager, then tries system types in a fixed priority
 * order. It accepts the first key whose PhysicalAddress is among those MACs. The accepted key and
 * two flags are kept in fields exposed through read-only properties, and Validation can be called
 * again to re-run the check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LicenseKeyManager;

namespace MelroLix
{
    public class LicenseChecker
    {
        // Fields
        bool _IsBems;
        bool _Validated;
        LicenseInfo _LicenseInfo;

        //Properties
        public bool IsBems
        {
            get { return _IsBems; }
        }

        public bool Validated
        {
            get { return _Validated; }
        }

        public LicenseInfo LicenseInfo
        {
            get { return _LicenseInfo; }
        }

        //Constructor
        public LicenseChecker()
        {
            Validation();
        }

        /// <summary>
        /// Priority order is SMRENERGY, BluFlexKIS, ElectEnergy, FireProtection, SecureZone, and
        /// the first bound match returns at once. Example: an SMRENERGY key bound to another
        /// machine fails, no BluFlexKIS key exists, and an ElectEnergy key whose MAC is listed
        /// wins, leaving IsBems true and LicenseInfo set to that key. If no key matches, the method
        /// returns without changing any field.
        /// </summary>
        public void Validation()
        {
            List<LicenseInfo> keys = KeyManager.GetLicenses();
            List<string> macs = KeyManager.GetMacAddresses();

            if (keys != null && 0 <= keys.Count)
            {
                if (keys.Any(w => w.SystemType == SystemType.SMRENERGY))
                {
                    // Only the first key of this type is tried; further keys of the same type are
                    // not checked against the MACs.
                    LicenseInfo key = keys.Where(w => w.SystemType == SystemType.SMRENERGY).FirstOrDefault();

                    // Binding is exact string equality, so PhysicalAddress must be written in the
                    // same form as the strings GetMacAddresses returns.
                    if (key != null && macs.Contains(key.PhysicalAddress))
                    {
                        _IsBems = true;
                        _Validated = true;
                        _LicenseInfo = key;
                        return;
                    }
                }

                if (keys.Any(w => w.SystemType == SystemType.BluFlexKIS))
                {
                    LicenseInfo key = keys.Where(w => w.SystemType == SystemType.BluFlexKIS).FirstOrDefault();

                    if (key != null && macs.Contains(key.PhysicalAddress))
                    {
                        _IsBems = true;
                        _Validated = true;
                        _LicenseInfo = key;
                        return;
                    }

                }

                if (keys.Any(w => w.SystemType == SystemType.ElectEnergy))
                {

                    LicenseInfo key = keys.Where(w => w.SystemType == SystemType.ElectEnergy).FirstOrDefault();

                    if (key != null && macs.Contains(key.PhysicalAddress))
                    {
                        _IsBems = true;
                        _Validated = true;
                        _LicenseInfo = key;
                        return;
                    }
                }

                if (keys.Any(w => w.SystemType == SystemType.FireProtection))
                {
                    LicenseInfo key = keys.Where(w => w.SystemType == SystemType.FireProtection).FirstOrDefault();

                    if (key != null && macs.Contains(key.PhysicalAddress))
                    {
                        _IsBems = true;
                        _Validated = true;
                        _LicenseInfo = key;
                        return;
                    }
                }

                if (keys.Any(w => w.SystemType == SystemType.SecureZone))
                {
                    LicenseInfo key = keys.Where(w => w.SystemType == SystemType.SecureZone).FirstOrDefault();

                    if (key != null && macs.Contains(key.PhysicalAddress))
                    {
                        // SecureZone is the only accepted type that leaves IsBems false.
                        _IsBems = false;
                        _Validated = true;
                        _LicenseInfo = key;
                        return;
                    }
                }
            }

            else
            {
                _Validated = false;
            }

        }
    }
}
