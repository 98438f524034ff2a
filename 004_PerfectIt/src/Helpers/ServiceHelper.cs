/*
 * Lazily builds and caches one shared instance each of the logger, license model, license
 * activation service and license registration service in static fields, so every caller of a
 * property gets the same object afterwards. The in-memory logger is created first whenever another
 * service needs it, and both license services are handed that same logger. Registration combines a
 * registry-backed and a file-backed license store.
 */
using System;
using System.IO;
using System.Reflection;
using TorvoTor.Licensing.Core;
using TorvoTor.Licensing.Core.Models;
using TorvoTor.Licensing.Core.Repositories;
using TorvoTor.Logging;
using IxvoTro.Licensing;

namespace IxvoTro.Helpers
{
    public class ServiceHelper
    {
        private static ILicenseRegistration _licenseRegistrationService;
        public static ILicenseRegistration LicenseRegistrationService
        {
            get
            {
                if (_licenseRegistrationService != null)
                {
                    return _licenseRegistrationService;
                }

                // Turns the executing assembly's CodeBase URI into a local path by unescaping it
                // and keeping only the directory part. The file-backed license store works from
                // that folder.
                var codeBasePath = Path.GetDirectoryName(Uri.UnescapeDataString(new UriBuilder(Assembly.GetExecutingAssembly().CodeBase).Path));
                var registryLicenseStorage = new RegistryLicenseStorageRepository(Logger);
                var fileLicenseStorage = new FileLicenseStorageRepository(Logger, codeBasePath);

                // Assigned only after both stores are built, so if either constructor throws, the
                // field stays null and the next read tries again.
                _licenseRegistrationService = new Registration(Logger, registryLicenseStorage, fileLicenseStorage);
                return _licenseRegistrationService;
            }
        }

        private static ILicenseModel _licenseModel;
        public static ILicenseModel LicenseModel
        {
            get { return _licenseModel ?? (_licenseModel = new LicenseModel()); }
        }

        private static ILoggerService _logger;
        public static ILoggerService Logger
        {
            get { return _logger ?? (_logger = new MemoryLoggerService()); }
        }

        private static ILicenseActivationService _licenseActivationService;
        public static ILicenseActivationService LicenseActivationService
        {
            get { return _licenseActivationService ?? (_licenseActivationService = new LicenseActivationService(Logger)); }
        }
    }
}
