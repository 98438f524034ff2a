using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using TorvoTor.Licensing.Core.Entities;
using TorvoTor.Licensing.Core.Repositories;
using TorvoTor.Logging;

namespace TorvoTor.Licensing.Core
{
  // The licence and the trial of this machine's user.
  // A licence key is "<payload>.<signature>", both base64: the payload is
  // "<LicenseVersion>|<LicenseType>|<expiry yyyy-MM-dd, empty unless timed>|<name>" and the signature is
  // its RSA (PKCS#1 v1.5, SHA-256) signature by the licence issuer. A licence is installed in the
  // registry; a licence file beside the add-in stands for it when the registry holds none.
  // The trial is kept in both places, each copy with a check value, so that removing or editing
  // one copy does not start a new trial.
  public class Registration : ILicenseRegistration
  {
    public const int TrialDays = 14;

    // Public half of the licence signing key pair. Its private half was never kept, so no key can be
    // signed for it; the issuer's own public key belongs here.
    private const string SigningKeyModulus =
      "2atYX7i6+LBEjOWT/8NMe158QoVysGFehYrn/REY52ws9yFz5WOpMjz7i72dQM3u3G4OcuDjinLDfupkIzGwCpH0+e0XgaS4Fk9X1Ye9YFfvGn65xzHJUxGJY8I3Gh1gl3t4kxQpdxCspmLcPmpgFBupxQBS+IkWCOSEHL+Du7EOmPQL8W3aAiCmOGdi+fukL46QEWdQhV6vRTk5kjy1ykd7zwicOkNdMGtB/Ny0mXsACn3omGDSXlylvzyeCCaFL5Mjvx9VM9AVlgktlZTPG0b9fktpKf8L4Uobq6dkVMtZ+L3jobQY3OfPEXdZpjRwQurqajMioxp5oDb8YsVSTw==";
    private const string SigningKeyExponent = "AQAB";

    private const string LicenseKeyValue = "LicenseKey";
    private const string LicenseNameValue = "LicenseName";
    private const string LicenseTypeValue = "LicenseType";
    private const string LicenseVersionValue = "LicenseVersion";
    private const string LicenseExpiryValue = "LicenseExpiry";
    private const string TrialExpiryValue = "TrialExpiry";
    private const string TrialCheckValue = "TrialCheck";
    private const string DateFormat = "yyyy-MM-dd";

    private readonly ILoggerService logger;
    private readonly ILicenseStorageRepository registryStorage;
    private readonly ILicenseStorageRepository fileStorage;

    public Registration(ILoggerService logger, ILicenseStorageRepository registryStorage, ILicenseStorageRepository fileStorage)
    {
      this.logger = logger;
      this.registryStorage = registryStorage;
      this.fileStorage = fileStorage;
    }

    public bool HitError { get; private set; }

    public LicenseData ReadStoredLicense()
      => ReadLicense(registryStorage) ?? ReadLicense(fileStorage);

    public LicenseData ReadInstalledLicense()
      => ReadLicense(registryStorage);

    // what a key says, without verifying it; null if it is not a licence key at all
    public LicenseData ReadLicenseKey(string key)
    {
      if (string.IsNullOrWhiteSpace(key))
      {
        return null;
      }

      key = key.Trim();
      byte[] payload;
      byte[] signature;
      if (!SplitKey(key, out payload, out signature))
      {
        return null;
      }

      string[] fields = Encoding.UTF8.GetString(payload).Split(new[] { '|' }, 4);
      LicenseVersion version;
      LicenseType type;
      if (fields.Length != 4
        || !Enum.TryParse(fields[0], out version) || !Enum.IsDefined(typeof(LicenseVersion), version)
        || !Enum.TryParse(fields[1], out type) || !Enum.IsDefined(typeof(LicenseType), type))
      {
        return null;
      }

      var license = new LicenseData { Key = key, Name = fields[3], LicenseType = type, LicenseVersion = version };
      if (version == LicenseVersion.TimedLicenseKey)
      {
        DateTime expiry;
        if (!DateTime.TryParseExact(fields[2], DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out expiry))
        {
          return null;
        }
        license.LicenseProperties = new TimedLicenseProperties { Expiry = expiry };
      }
      return license;
    }

    // true only if the key carries the issuer's signature and the licence says what its key says
    public bool VerifyLicense(LicenseData license)
    {
      var signed = ReadLicenseKey(license?.Key);
      if (signed == null)
      {
        return false;
      }

      byte[] payload;
      byte[] signature;
      SplitKey(signed.Key, out payload, out signature);
      try
      {
        using (var rsa = RSA.Create())
        {
          rsa.ImportParameters(new RSAParameters
          {
            Modulus = Convert.FromBase64String(SigningKeyModulus),
            Exponent = Convert.FromBase64String(SigningKeyExponent)
          });
          if (!rsa.VerifyData(payload, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))
          {
            logger.LogWarning("Licensing", "The licence of " + license.Name + " does not carry a valid signature");
            return false;
          }
        }
      }
      catch (CryptographicException e)
      {
        logger.LogWarning("Licensing", e);
        return false;
      }

      if (signed.Name != license.Name || signed.LicenseType != license.LicenseType || signed.LicenseVersion != license.LicenseVersion)
      {
        logger.LogWarning("Licensing", "The licence of " + license.Name + " differs from its key");
        return false;
      }
      if (signed.LicenseVersion == LicenseVersion.TimedLicenseKey)
      {
        var properties = license.LicenseProperties as TimedLicenseProperties;
        if (properties == null || properties.Expiry.Date != ((TimedLicenseProperties)signed.LicenseProperties).Expiry)
        {
          logger.LogWarning("Licensing", "The licence of " + license.Name + " differs from its key");
          return false;
        }
      }
      return true;
    }

    public void InstallLicense(LicenseData license)
    {
      try
      {
        registryStorage.Write(LicenseKeyValue, license.Key);
        registryStorage.Write(LicenseNameValue, license.Name);
        registryStorage.Write(LicenseTypeValue, license.LicenseType.ToString());
        registryStorage.Write(LicenseVersionValue, license.LicenseVersion.ToString());
        var properties = license.LicenseProperties as TimedLicenseProperties;
        registryStorage.Write(LicenseExpiryValue, properties == null ? string.Empty : properties.Expiry.ToString(DateFormat, CultureInfo.InvariantCulture));
      }
      catch (Exception e)
      {
        Fail(e);
      }
    }

    // false with Expiry left at DateTime.MinValue when no trial was ever installed;
    // false with Expiry now when a copy of the trial has been removed in part or altered
    public bool ReadStoredTrial(out TrialData trial)
    {
      trial = new TrialData();
      try
      {
        var copies = new List<long>();
        bool altered = false;
        foreach (var storage in new[] { registryStorage, fileStorage })
        {
          string expiry = storage.Read(TrialExpiryValue);
          string check = storage.Read(TrialCheckValue);
          if (expiry == null && check == null)
          {
            continue;
          }

          long ticks;
          if (long.TryParse(expiry, NumberStyles.None, CultureInfo.InvariantCulture, out ticks) && check == TrialCheck(ticks))
          {
            copies.Add(ticks);
          }
          else
          {
            altered = true;
          }
        }

        if (!altered && copies.Count == 0)
        {
          return false;
        }
        if (altered || copies.Distinct().Count() > 1)
        {
          logger.LogWarning("Licensing", "The stored trial has been altered: it is treated as over");
          trial.Expiry = DateTime.Now;
          return false;
        }

        trial.Expiry = new DateTime(copies[0]);
        return true;
      }
      catch (Exception e)
      {
        Fail(e);
        return false;
      }
    }

    public void InstallTrial(int extraDays)
    {
      var expiry = DateTime.Now.AddDays(TrialDays + extraDays);
      try
      {
        foreach (var storage in new[] { registryStorage, fileStorage })
        {
          storage.Write(TrialExpiryValue, expiry.Ticks.ToString(CultureInfo.InvariantCulture));
          storage.Write(TrialCheckValue, TrialCheck(expiry.Ticks));
        }
        logger.LogInfo("Licensing", "Trial installed until " + expiry);
      }
      catch (Exception e)
      {
        Fail(e);
      }
    }

    private LicenseData ReadLicense(ILicenseStorageRepository storage)
    {
      try
      {
        string key = storage.Read(LicenseKeyValue);
        if (key == null)
        {
          return null;
        }

        LicenseType type;
        LicenseVersion version;
        if (!Enum.TryParse(storage.Read(LicenseTypeValue), out type) || !Enum.TryParse(storage.Read(LicenseVersionValue), out version))
        {
          logger.LogWarning("Licensing", "The stored licence cannot be read");
          return null;
        }

        var license = new LicenseData { Key = key, Name = storage.Read(LicenseNameValue), LicenseType = type, LicenseVersion = version };
        if (version == LicenseVersion.TimedLicenseKey)
        {
          DateTime expiry;
          if (!DateTime.TryParseExact(storage.Read(LicenseExpiryValue), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out expiry))
          {
            logger.LogWarning("Licensing", "The stored licence cannot be read");
            return null;
          }
          license.LicenseProperties = new TimedLicenseProperties { Expiry = expiry };
        }
        return license;
      }
      catch (Exception e)
      {
        Fail(e);
        return null;
      }
    }

    private static bool SplitKey(string key, out byte[] payload, out byte[] signature)
    {
      payload = null;
      signature = null;
      string[] parts = key.Split('.');
      if (parts.Length != 2)
      {
        return false;
      }

      try
      {
        payload = Convert.FromBase64String(parts[0]);
        signature = Convert.FromBase64String(parts[1]);
        return true;
      }
      catch (FormatException)
      {
        return false;
      }
    }

    // ties a trial's expiry to this user on this machine, so that an edited expiry or a copied trial is seen
    private static string TrialCheck(long expiryTicks)
    {
      using (var sha = SHA256.Create())
      {
        var text = expiryTicks.ToString(CultureInfo.InvariantCulture) + "|" + Environment.UserName + "|" + Environment.MachineName;
        return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", string.Empty);
      }
    }

    private void Fail(Exception e)
    {
      logger.LogError("Licensing", e);
      HitError = true;
    }
  }
}
