/*
 * Resolves per-application database details in three steps: the application code gives a database
 * type from the local control's AppControl settings, the type selects a config folder from the
 * local control, and a VDF-backed details object built for that type yields the connection or
 * connection string. GetApplicationType instead maps a code to an ApplicationType value through
 * its InternalCode attributes.
 */
using System;
using System.Data;
using System.Linq;
using Calrevel.Install;
using Calrevel.Install.Client;
using Calrevel.Logging;

namespace Calrevel.Environment {
	public sealed class ApplicationService {
		private readonly ILogger _logger;
		private readonly ILocalControl _localControl;
		private readonly IAppDbDetailsFactory _appDbDetailsFactory;

		public ApplicationService(ILogger logger, ILocalControl localControl)
			: this(logger, localControl, new AppDbDetailsVdfFactory(logger, "CALREVEL")) {
		}

		internal ApplicationService(ILogger logger, ILocalControl localControl, IAppDbDetailsFactory appDbDetailsFactory) {
			if (logger == null) {
				throw new ArgumentNullException("logger");
			}
			if (localControl == null) {
				throw new ArgumentNullException("localControl");
			}
			if (appDbDetailsFactory == null) {
				throw new ArgumentNullException("appDbDetailsFactory");
			}
			_logger = logger;
			_localControl = localControl;
			_appDbDetailsFactory = appDbDetailsFactory;
		}

		public ApplicationType GetApplicationType(string appCode) {
			// DefaultIfEmpty only matters when the enum has no values. When no value carries a
			// matching InternalCode, SingleOrDefault returns default(ApplicationType), and when
			// two values share the code it throws.
			return EnumHelper<ApplicationType>.GetValues().DefaultIfEmpty(ApplicationType.Unknown).
				SingleOrDefault(at => EnumHelper<ApplicationType>.GetAttributes<InternalCodeAttribute>(at).Select(a => a.InternalCode).Contains(appCode));
		}

		public IDbConnection GetDbConnection(string appCode) {
			return GetAppDbDetails(appCode).GetDbConnection();
		}

		public string GetDbConnectionString(string appCode) {
			return GetAppDbDetails(appCode).GetDbConnectionString();
		}

		internal string GetDatabaseType(string appCode) {
			string dbType = _localControl.ApplicationControl.GetAppDatabaseType(appCode);
			if (string.IsNullOrEmpty(dbType)) {
				// An app code with no configured type fails here with ArgumentException, before
				// any config path is looked up.
				throw new ArgumentException(string.Format("No DB Type found for appCode: {0}", appCode), "appCode");
			}
			return dbType;
		}

		internal IAppDbDetails GetAppDbDetails(string appCode) {
			string dbType = GetDatabaseType(appCode);
			string configEntryPath = _localControl.GetConfigEntryPath(dbType);
			// The database type doubles as the VDF filename override, so type SQLSERVER makes
			// VdfFile look for SQLSERVER.vdf in the config folder before falling back to
			// CALREVEL.vdf.
			AppDbDetailsVdfFactory factory = new AppDbDetailsVdfFactory(_logger, dbType);
			return factory.GetAppDbDetails(configEntryPath);
		}
	}
}
