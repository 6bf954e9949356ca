/*
 * Factory for VdfFile-based database details. The logger and VDF filename override are fixed at
 * construction, and each GetAppDbDetails call creates a fresh VdfFile for the given config folder.
 * A null logger is rejected with ArgumentException.
 */
using System;
using Calrevel.Logging;

namespace Calrevel.Install.Client {
    /// <summary>
    /// Creates <see cref="IAppDbDetails"/> instances backed by a local VDF configuration file.
    /// </summary>
    internal class AppDbDetailsVdfFactory : IAppDbDetailsFactory {
        private readonly ILogger _logger;
        /// <summary>
        /// Base name of the preferred .vdf file; CALREVEL gives CALREVEL.vdf.
        /// </summary>
        private readonly string _vdfFilenameOverride;

        public AppDbDetailsVdfFactory(ILogger logger, string vdfFilenameOverride) {
            if (logger == null) {
                throw new ArgumentException("logger");
            }
            _logger = logger;
            _vdfFilenameOverride = vdfFilenameOverride;
        }

        #region IAppDbDetailsFactory Members

        public IAppDbDetails GetAppDbDetails(string configEntryPath) {
            return new VdfFile(_logger, configEntryPath, _vdfFilenameOverride);
        }
        
        #endregion

    }
}
