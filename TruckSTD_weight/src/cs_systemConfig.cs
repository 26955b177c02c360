/*
 * Keeps the program's system settings as one row of dbo.tbl_system inside a LocalDB database file
 * in the config folder, with a case-insensitive string dictionary as the working copy. Initialize
 * prepares the file once: it imports a legacy .mdf from beside the executable or creates an empty
 * database, then makes sure the table, its later-added columns and a SQL login with a db_owner
 * user exist. Load fills the dictionary from that row, falling back to App.config when the table
 * is empty, and then copies the values into the static fields of cs_projct. Each save method first
 * changes the dictionary, then replaces the whole row in one transaction, and most of them apply
 * the values to cs_projct again. GetSetting only sees what the dictionary holds, so Load has to
 * have run before values are read or saved.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;

namespace TruckSTD_weight
{
    /// <summary>
    /// ตารางเดียวใน LocalDB (systemSettings.mdf ในโฟลเดอร์ config/)
    /// </summary>
    public static class cs_systemConfig
    {
        /// <summary>
        /// Each key string is also the name of a tbl_system column, which is how
        /// TryReadRowIntoCache reads it back. Most keys are also the App.config keys read by
        /// MigrateFromLegacyAppConfig.
        /// </summary>
        public const string KeySqlServer = "SqlServer";
        public const string KeySqlDatabase = "SqlDatabase";
        public const string KeySqlUser = "SqlUser";
        public const string KeySqlPassword = "SqlPassword";
        public const string KeyVersionProject = "version_project";
        public const string KeyCustomerName = "customer_name";
        public const string KeyPassProjectCustomer = "passProject_customer";
        public const string KeyLockProject = "lock_project";
        public const string KeyUnlock = "keyUnlock";
        public const string KeyStandAlone = "StandAlone";
        public const string KeyComputerNo = "computer_no";
        public const string KeyDemoMode = "DemoMode";
        public const string KeyEditWeight = "edit_weight";
        public const string KeyGiveDateDemo = "give_date_demo";
        public const string KeyTimeInterval = "timeInterval";
        public const string KeySnHarddisk = "SN_HARDDISK";
        public const string KeySnHddUnlock = "SN_HDD_Unlock";
        public const string KeyShowPicBackground = "Show_Pic_Background";
        public const string KeyShowPicBackgroundFile = "Show_Pic_Background_file";
        public const string KeyLicenseProductId = "license_product_id";
        public const string KeyLicenseMachineId = "license_machine_id";
        public const string KeyLicenseType = "license_type";
        public const string KeyLicenseExpiry = "license_expiry";
        public const string KeyLicenseIssuedAt = "license_issued_at";
        public const string KeyLicensePayload = "license_payload";
        public const string KeyLicenseSignature = "license_signature";
        public const string KeyLicenseTrialStart = "license_trial_start";
        public const string KeyBusinessSetupComplete = "business_setup_complete";

        // Both come from App.config, defaulting to LocalDB with Windows authentication.
        private static readonly string LocalDbInstance = ReadAppSetting("LocalDbInstance", @"(localdb)\MSSQLLocalDB");
        /// <summary>
        /// Inserted as written into both connection strings, so an App.config value must be a whole
        /// key=value fragment like the default.
        /// </summary>
        private static readonly string IntegratedSecurity = ReadAppSetting("LocalDbIntegratedSecurity", "Integrated Security=True");
        /// <summary>
        /// The same file names are looked up in the executable's folder when a legacy database is
        /// imported.
        /// </summary>
        private const string MdfFileName = "systemSettings.mdf";
        private const string LdfFileName = "systemSettings_log.ldf";
        /// <summary>
        /// EnsureSqlAuthUser creates a server login and a database user under this name, and
        /// SQL-auth connections sign in with it.
        /// </summary>
        private const string DbLoginName = "rpa_config";
        /// <summary>
        /// Used in CREATE DATABASE both as the database name and as the logical data-file name; the
        /// log file gets the same name with a _log suffix.
        /// </summary>
        private const string LogicalDbName = "TruckSTD_System";

        /// <summary>
        /// Holds every setting as a string, with booleans normalised to "true"/"false". The ordinal
        /// case-insensitive comparer makes "SN_HARDDISK" and "sn_harddisk" the same entry.
        /// </summary>
        private static readonly Dictionary<string, string> SettingsCache =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Set only after every step of Initialize has succeeded, so if a step throws, the next
        /// call runs the whole sequence again.
        /// </summary>
        private static bool _initialized;
        /// <summary>
        /// True when Initialize copied a legacy .mdf and read a row from it. Load uses it to decide
        /// whether to derive business_setup_complete from version_project.
        /// </summary>
        private static bool _importedLegacyMdf;

        public static string SystemDatabaseFilePath
        {
            // TryImportLegacyMdf compares this path with the legacy one, so a config folder that
            // is the executable folder is never imported onto itself.
            get { return Path.Combine(cs_appPaths.ConfigPath, MdfFileName); }
        }

        public static void Initialize()
        {
            if (_initialized) return;
            // The config folder has to exist before a database file can be copied or created in
            // it.
            cs_appPaths.EnsureRuntimeFolders();
            // Runs before the create step because TryImportLegacyMdf does nothing once the target
            // .mdf exists; creating an empty file first would block the import.
            TryMigrateLegacyMdfFiles();
            string mdf = SystemDatabaseFilePath;
            // Reached only when no legacy file was imported, so a fresh empty database is created.
            if (!File.Exists(mdf))
                CreateLocalDatabaseFile(mdf);
            // Runs for fresh and imported files alike, so an older imported table also gains the
            // columns that EnsureColumns adds.
            EnsureSchemaAndAuth();
            _initialized = true;
        }

        public static void Load()
        {
            Initialize();
            // Cleared so that a reload cannot keep values from an earlier load that the current
            // row no longer holds.
            SettingsCache.Clear();
            // Returns false when the table exists but has no row, as in a fresh database.
            bool readFromDb = TryReadRowIntoCache();
            bool migratedFromLegacy = false;
            if (!readFromDb)
            {
                migratedFromLegacy = TryMigrateFromLegacySources();
                if (!migratedFromLegacy)
                    MigrateFromLegacyAppConfig();
                // Reads back the row just written, so the dictionary holds the stored form,
                // including the constants and SQL defaults that PersistCacheToDatabase puts in
                // place of empty values.
                TryReadRowIntoCache();
            }
            // Only installs brought over from a legacy .mdf, here or already in Initialize, get the
            // setup flag derived from version_project. Fresh or App.config installs have to go
            // through SaveInitialBusinessSetup.
            if (migratedFromLegacy || _importedLegacyMdf)
                EnsureBusinessSetupCompleteForExistingInstall();
            // Runs after every migration branch, so cs_projct always gets the final dictionary
            // values.
            ApplyToProject();
            // Only acts when lock_project is empty in the dictionary. ApplyToProject already
            // treats an empty value as true, so calling it after ApplyToProject leaves cs_projct
            // consistent.
            EnsureMandatoryLicenseLock();
        }

        public static bool IsBusinessSetupComplete()
        {
            // A missing or empty value reads as "false", and ParseBool accepts only true, 1 or
            // yes.
            return ParseBool(GetSetting(KeyBusinessSetupComplete, "false"));
        }

        public static void SaveInitialBusinessSetup(string versionProject)
        {
            // A null version is stored as "". With the setup flag set, ApplyToProject then
            // presents it as "4.6".
            SetSetting(KeyVersionProject, versionProject ?? "");
            SetSetting(KeyBusinessSetupComplete, "true");
            // GetSetting treats an empty value as missing, so these defaults fill only settings
            // that have no value and never overwrite one already chosen.
            if (string.IsNullOrEmpty(GetSetting(KeyLockProject, "")))
                SetSetting(KeyLockProject, "true");
            if (string.IsNullOrEmpty(GetSetting(KeyComputerNo, "")))
                SetSetting(KeyComputerNo, "1");
            if (string.IsNullOrEmpty(GetSetting(KeyTimeInterval, "")))
                SetSetting(KeyTimeInterval, "1000");
            if (string.IsNullOrEmpty(GetSetting(KeyShowPicBackground, "")))
                SetSetting(KeyShowPicBackground, "Y");
            // Unlike Save, this path does not call RequireVendorWrite, so the first setup runs
            // without system-config rights.
            PersistCacheToDatabase();
            ApplyToProject();
        }

        private static void EnsureBusinessSetupCompleteForExistingInstall()
        {
            // Marks an imported install as set up when it already has a version, e.g.
            // version_project "4.6" with no flag becomes complete, while an empty version leaves
            // the flag false.
            if (IsBusinessSetupComplete())
                return;
            if (!string.IsNullOrEmpty(GetSetting(KeyVersionProject, "")))
            {
                SetSetting(KeyBusinessSetupComplete, "true");
                PersistCacheToDatabase();
            }
        }

        public static void EnsureMandatoryLicenseLock()
        {
            // Writes only when the value is absent or empty, so an explicit "false" in the
            // dictionary is left alone.
            if (string.IsNullOrEmpty(GetSetting(KeyLockProject, "")))
            {
                SetSetting(KeyLockProject, "true");
                PersistCacheToDatabase();
            }
        }

        public static void Save(
            string versionProject,
            string customerName,
            string passProjectCustomer,
            bool lockProject,
            string keyUnlock,
            bool standAlone,
            string computerNo,
            bool demoMode,
            bool editWeight,
            int giveDateDemo)
        {
            // A null key never matches the HDD serial exception, so this call passes only when
            // cs_projct.CanEditSystemConfig returns true; otherwise it throws before anything
            // changes.
            RequireVendorWrite(null);
            // SetSetting turns a null version into "". The boolean arguments are stored as
            // "true"/"false" so that ParseBool reads them back.
            SetSetting(KeyVersionProject, versionProject);
            SetSetting(KeyCustomerName, customerName);
            SetSetting(KeyPassProjectCustomer, passProjectCustomer);
            SetSetting(KeyLockProject, lockProject ? "true" : "false");
            SetSetting(KeyUnlock, keyUnlock ?? "");
            SetSetting(KeyStandAlone, standAlone ? "true" : "false");
            SetSetting(KeyComputerNo, computerNo ?? "1");
            SetSetting(KeyDemoMode, demoMode ? "true" : "false");
            SetSetting(KeyEditWeight, editWeight ? "true" : "false");
            // Invariant culture keeps the digits plain, e.g. 30 becomes "30", whatever the
            // machine's regional settings.
            SetSetting(KeyGiveDateDemo, giveDateDemo.ToString(CultureInfo.InvariantCulture));
            // The dictionary was already changed, so if this write throws, memory and database
            // differ until the next Load.
            PersistCacheToDatabase();
            ApplyToProject();
        }

        public static void SaveSqlConnection(string server, string database, string user, string password)
        {
            // All four connection values are replaced together; a null becomes "", which
            // PersistCacheToDatabase then stores as the matching SQL default.
            RequireVendorWrite(null);
            SetSetting(KeySqlServer, server ?? "");
            SetSetting(KeySqlDatabase, database ?? "");
            SetSetting(KeySqlUser, user ?? "");
            SetSetting(KeySqlPassword, password ?? "");
            // ApplyToProject copies no SQL fields, so cs_projct is not refreshed here.
            PersistCacheToDatabase();
        }

        public static void SaveExtended(
            string timeInterval,
            string showBackground,
            string snHarddisk,
            string snHddUnlock,
            string backgroundImageFile)
        {
            RequireVendorWrite(null);
            // The null replacements are the same defaults ApplyToProject uses, so passing null
            // gives the values a fresh install would show.
            SetSetting(KeyTimeInterval, timeInterval ?? "1000");
            SetSetting(KeyShowPicBackground, showBackground ?? "Y");
            SetSetting(KeySnHarddisk, snHarddisk ?? "");
            SetSetting(KeySnHddUnlock, snHddUnlock ?? "");
            SetSetting(KeyShowPicBackgroundFile, backgroundImageFile ?? "");
            PersistCacheToDatabase();
            ApplyToProject();
        }

        /// <summary>บันทึกคู่ key/value แบบง่ายลงตาราง tbl_system ทันที</summary>
        public static void UpdateSetting(string key, string value)
        {
            // Passes the key so that SN_HARDDISK and SN_HDD_Unlock can be written without
            // system-config rights while cs_projct has neither serial. Keys that are not
            // tbl_system columns stay only in the dictionary and are lost at the next Load.
            RequireVendorWrite(key);
            SetSetting(key, value ?? "");
            PersistCacheToDatabase();
            ApplyToProject();
        }

        public static void SaveLicenseActivation(
            string productId,
            string machineId,
            string licenseType,
            string expiry,
            string issuedAt,
            string payload,
            string signature)
        {
            // License values are written without RequireVendorWrite, so activation works without
            // system-config rights. A null becomes "".
            SetSetting(KeyLicenseProductId, productId ?? "");
            SetSetting(KeyLicenseMachineId, machineId ?? "");
            SetSetting(KeyLicenseType, licenseType ?? "");
            SetSetting(KeyLicenseExpiry, expiry ?? "");
            SetSetting(KeyLicenseIssuedAt, issuedAt ?? "");
            SetSetting(KeyLicensePayload, payload ?? "");
            SetSetting(KeyLicenseSignature, signature ?? "");
            PersistCacheToDatabase();
            ApplyToProject();
        }

        public static void UpdateLicenseMachineId(string machineId)
        {
            // The column holds at most 16 characters. A longer value makes the insert fail, the
            // uncommitted transaction rolls back, and the old row stays in place.
            SetSetting(KeyLicenseMachineId, machineId ?? "");
            PersistCacheToDatabase();
            ApplyToProject();
        }

        public static void SaveTrialStart(string trialPayload)
        {
            // Stored as given; no part of this class reads the payload's content.
            SetSetting(KeyLicenseTrialStart, trialPayload ?? "");
            PersistCacheToDatabase();
            ApplyToProject();
        }

        public static string GetSetting(string key, string defaultValue)
        {
            string cached;
            // An empty stored value counts as missing, e.g. computer_no "" with default "1"
            // returns "1", so "" cannot be read back as a real value.
            if (SettingsCache.TryGetValue(key, out cached) && !string.IsNullOrEmpty(cached))
                return cached;
            return defaultValue;
        }

        private static void ApplyToProject()
        {
            string version = GetSetting(KeyVersionProject, "");
            // A completed setup with no version stored reports "4.6"; before setup completes, the
            // version stays "".
            if (string.IsNullOrEmpty(version) && IsBusinessSetupComplete())
                version = "4.6";
            cs_projct.VIP_versionproject = version;
            cs_projct.VIP_customer_name = GetSetting(KeyCustomerName, "");
            cs_projct.VIP_pass_customer = GetSetting(KeyPassProjectCustomer, "");
            // The default is "true", so a missing lock value counts as locked.
            cs_projct.VIP_lock_project = ParseBool(GetSetting(KeyLockProject, "true"));
            cs_projct.VIP_pass_unlock = GetSetting(KeyUnlock, "");
            cs_projct.VIP_StandAlone = ParseBool(GetSetting(KeyStandAlone, "false"));
            cs_projct.VIP_ComputerNo = GetSetting(KeyComputerNo, "1");
            // Both fields of cs_projct get the same computer number.
            cs_projct.computer_no = cs_projct.VIP_ComputerNo;
            cs_projct.VIP_DemoMode = ParseBool(GetSetting(KeyDemoMode, "false"));
            cs_projct.VIP_editWeight = ParseBool(GetSetting(KeyEditWeight, "false"));
            // A non-numeric value such as "abc" becomes 0.
            cs_projct.VIP_give_date_demo = ParseInt(GetSetting(KeyGiveDateDemo, "0"), 0);
            cs_projct.TimerInterVal = GetSetting(KeyTimeInterval, "1000");
            cs_projct.HDD_SN_SAVE = GetSetting(KeySnHarddisk, "");
            cs_projct.HDD_SN_UNLOCK = GetSetting(KeySnHddUnlock, "");
            // Kept as a raw string such as "Y" rather than parsed, since ParseBool would read "Y"
            // as false.
            cs_projct.ShowBG = GetSetting(KeyShowPicBackground, "Y");
            cs_projct.ShowBGFile = GetSetting(KeyShowPicBackgroundFile, "");
            cs_projct.LicenseProductId = GetSetting(KeyLicenseProductId, "");
            cs_projct.LicenseMachineId = GetSetting(KeyLicenseMachineId, "");
            cs_projct.LicenseType = GetSetting(KeyLicenseType, "");
            cs_projct.LicenseExpiry = GetSetting(KeyLicenseExpiry, "");
            cs_projct.LicenseIssuedAt = GetSetting(KeyLicenseIssuedAt, "");
            cs_projct.LicensePayload = GetSetting(KeyLicensePayload, "");
            cs_projct.LicenseSignature = GetSetting(KeyLicenseSignature, "");
            cs_projct.LicenseTrialStart = GetSetting(KeyLicenseTrialStart, "");
        }

        private static void SetSetting(string key, string value)
        {
            // Changes memory only; nothing reaches the database until PersistCacheToDatabase runs.
            SettingsCache[key] = value ?? "";
        }

        /// <summary>ด่านสุดท้ายใน tbl_system — ไม่อนุญาตแก้ถ้าไม่มีสิทธิ์แก้การตั้งค่าระบบ</summary>
        private static void RequireVendorWrite(string key)
        {
            if (cs_projct.CanEditSystemConfig())
                return;
            // Only UpdateSetting passes a key; every other caller passes null and so cannot take
            // this branch.
            if (key == KeySnHarddisk || key == KeySnHddUnlock)
            {
                // Reads the serials last applied to cs_projct, not the dictionary. Once either one
                // is set, a caller without rights can no longer change them.
                if (string.IsNullOrEmpty(cs_projct.HDD_SN_SAVE) &&
                    string.IsNullOrEmpty(cs_projct.HDD_SN_UNLOCK))
                    return;
            }
            throw new UnauthorizedAccessException(
                "ไม่มีสิทธิ์แก้ไขการตั้งค่าระบบ — ใช้ login ว่าง + รหัส <admin-password>");
        }

        private static string DbLoginPassword
        {
            // Used both for CREATE LOGIN and for the SQL-auth connection string. The login is
            // created only when missing, so a changed value is never applied to an existing login.
            get { return Program.PassDll; }
        }

        private static string BuildAttachConnectionString(string mdfPath, bool useSqlAuth)
        {
            // With SQL auth the fixed login and its password replace the Integrated Security
            // fragment; AttachDbFilename makes LocalDB attach the .mdf at that path.
            if (useSqlAuth)
            {
                return string.Format(
                    CultureInfo.InvariantCulture,
                    "Server={0};AttachDbFilename={1};User ID={2};Password={3};Connect Timeout=15;",
                    LocalDbInstance,
                    mdfPath,
                    DbLoginName,
                    DbLoginPassword);
            }
            return string.Format(
                CultureInfo.InvariantCulture,
                "Server={0};AttachDbFilename={1};{2};Connect Timeout=15;",
                LocalDbInstance,
                mdfPath,
                IntegratedSecurity);
        }

        private static string BuildMasterConnectionString()
        {
            // No database is named, so statements run in the login's default database. CREATE
            // DATABASE and CREATE LOGIN are server-level and need no attached file.
            return string.Format(
                CultureInfo.InvariantCulture,
                "Server={0};{1};Connect Timeout=15;",
                LocalDbInstance,
                IntegratedSecurity);
        }

        private static SqlConnection OpenConfigConnection(bool useSqlAuth)
        {
            string mdf = SystemDatabaseFilePath;
            try
            {
                SqlConnection conn = new SqlConnection(BuildAttachConnectionString(mdf, useSqlAuth));
                conn.Open();
                return conn;
            }
            catch (SqlException)
            {
                // Only SQL-auth failures on an existing file are retried: the login, user and role
                // are recreated, then one more attempt is made. A second failure, or any
                // Windows-auth failure, propagates to the caller.
                if (useSqlAuth && File.Exists(mdf))
                {
                    // EnsureSqlAuthUser itself opens with Windows auth, which never reaches this
                    // retry, so the two cannot call each other in a loop.
                    EnsureSqlAuthUser();
                    SqlConnection retry = new SqlConnection(BuildAttachConnectionString(mdf, true));
                    retry.Open();
                    return retry;
                }
                throw;
            }
        }

        private static void CreateLocalDatabaseFile(string mdfPath)
        {
            // The log file is placed beside the .mdf in the same folder.
            string ldfPath = Path.Combine(Path.GetDirectoryName(mdfPath), LdfFileName);
            // Single quotes are doubled because the paths go inside N'...' literals, e.g.
            // C:\O'Brien\config becomes C:\O''Brien\config.
            string escapedMdf = mdfPath.Replace("'", "''");
            string escapedLdf = ldfPath.Replace("'", "''");
            using (SqlConnection master = new SqlConnection(BuildMasterConnectionString()))
            {
                master.Open();
                // The instance must not already hold a database with this logical name; otherwise
                // CREATE DATABASE raises an error that propagates out of Initialize.
                string create = string.Format(
                    CultureInfo.InvariantCulture,
                    @"CREATE DATABASE [{0}] ON PRIMARY
                      ( NAME = N'{0}', FILENAME = N'{1}' )
                      LOG ON ( NAME = N'{0}_log', FILENAME = N'{2}' );",
                    LogicalDbName,
                    escapedMdf,
                    escapedLdf);
                using (SqlCommand cmd = new SqlCommand(create, master))
                    cmd.ExecuteNonQuery();
            }
        }

        private static void EnsureSchemaAndAuth()
        {
            // Schema changes use Windows auth because on a fresh file the SQL login and its user
            // do not exist yet.
            using (SqlConnection conn = OpenConfigConnection(false))
            {
                EnsureTable(conn);
                EnsureColumns(conn);
            }
            // Runs after the table work so the user is created inside a database that is already
            // reachable.
            EnsureSqlAuthUser();
        }

        private static void EnsureTable(SqlConnection conn)
        {
            // The CREATE runs only when the table is missing. An existing table is left as it is,
            // which is why EnsureColumns adds the newer columns one by one.
            const string sql = @"
IF OBJECT_ID(N'dbo.tbl_system', N'U') IS NULL
BEGIN
    CREATE TABLE dbo.tbl_system (
        version_project         NVARCHAR(20)    NULL,
        customer_name           NVARCHAR(250)   NULL,
        passProject_customer    NVARCHAR(250)   NULL,
        lock_project            BIT             NULL,
        keyUnlock               NVARCHAR(250)   NULL,
        StandAlone              BIT             NULL,
        computer_no             NVARCHAR(50)    NULL,
        DemoMode                BIT             NULL,
        edit_weight             BIT             NULL,
        give_date_demo          INT             NULL,
        timeInterval            NVARCHAR(50)    NULL,
        SN_HARDDISK             NVARCHAR(250)   NULL,
        SN_HDD_Unlock           NVARCHAR(250)   NULL,
        Show_Pic_Background     NVARCHAR(1)     NULL,
        Show_Pic_Background_file NVARCHAR(500)  NULL,
        SqlServer               NVARCHAR(250)   NULL,
        SqlDatabase             NVARCHAR(128)   NULL,
        SqlUser                 NVARCHAR(128)   NULL,
        SqlPassword             NVARCHAR(250)   NULL,
        license_product_id      NVARCHAR(50)    NULL,
        license_machine_id      NVARCHAR(16)    NULL,
        license_type            NVARCHAR(50)    NULL,
        license_expiry          NVARCHAR(20)    NULL,
        license_issued_at       NVARCHAR(30)    NULL,
        license_payload         NVARCHAR(500)   NULL,
        license_signature       NVARCHAR(2000)  NULL,
        license_trial_start     NVARCHAR(100)   NULL,
        business_setup_complete BIT             NULL
    );
END";
            ExecuteNonQuery(conn, sql);
        }

        private static void EnsureColumns(SqlConnection conn)
        {
            // Each entry reads "name type NULL". A new column needs an entry here, a line in
            // EnsureTable and the INSERT column and parameter lists in PersistCacheToDatabase.
            string[] columns =
            {
                "SqlServer NVARCHAR(250) NULL",
                "SqlDatabase NVARCHAR(128) NULL",
                "SqlUser NVARCHAR(128) NULL",
                "SqlPassword NVARCHAR(250) NULL",
                "license_product_id NVARCHAR(50) NULL",
                "license_machine_id NVARCHAR(16) NULL",
                "license_type NVARCHAR(50) NULL",
                "license_expiry NVARCHAR(20) NULL",
                "license_issued_at NVARCHAR(30) NULL",
                "license_payload NVARCHAR(500) NULL",
                "license_signature NVARCHAR(2000) NULL",
                "license_trial_start NVARCHAR(100) NULL",
                "Show_Pic_Background_file NVARCHAR(500) NULL",
                "business_setup_complete BIT NULL"
            };
            foreach (string column in columns)
            {
                // The column name is the text before the first space, e.g. "license_type
                // NVARCHAR(50) NULL" gives license_type.
                string name = column.Split(' ')[0];
                string sql = string.Format(
                    CultureInfo.InvariantCulture,
                    @"IF NOT EXISTS (
                        SELECT 1 FROM sys.columns
                        WHERE object_id = OBJECT_ID(N'dbo.tbl_system') AND name = N'{0}'
                      )
                      ALTER TABLE dbo.tbl_system ADD {1};",
                    name,
                    column);
                // Each ALTER runs only when sys.columns lacks that name, so repeated runs change
                // nothing.
                ExecuteNonQuery(conn, sql);
            }
        }

        private static void EnsureSqlAuthUser()
        {
            // Quotes are doubled because the password goes into an N'...' literal.
            string escaped = DbLoginPassword.Replace("'", "''");
            using (SqlConnection master = new SqlConnection(BuildMasterConnectionString()))
            {
                master.Open();
                // CHECK_POLICY = OFF exempts this login from the Windows password policy checks on
                // the password.
                string sql = string.Format(
                    CultureInfo.InvariantCulture,
                    @"IF NOT EXISTS (SELECT 1 FROM sys.server_principals WHERE name = N'{0}')
                      CREATE LOGIN [{0}] WITH PASSWORD = N'{1}', CHECK_POLICY = OFF;",
                    DbLoginName,
                    escaped);
                ExecuteNonQuery(master, sql);
            }

            // Windows auth is used because the database user this step creates does not exist yet
            // for the SQL login.
            using (SqlConnection conn = OpenConfigConnection(false))
            {
                string userSql = string.Format(
                    CultureInfo.InvariantCulture,
                    @"IF NOT EXISTS (SELECT 1 FROM sys.database_principals WHERE name = N'{0}')
                      CREATE USER [{0}] FOR LOGIN [{0}];",
                    DbLoginName);
                // Maps the login to a user in the attached database; the existence check keeps
                // repeated calls harmless.
                ExecuteNonQuery(conn, userSql);

                string roleSql = string.Format(
                    CultureInfo.InvariantCulture,
                    @"IF IS_ROLEMEMBER('db_owner', '{0}') = 0
                      ALTER ROLE db_owner ADD MEMBER [{0}];",
                    DbLoginName);
                // db_owner gives the SQL-auth connections the rights for the DELETE, INSERT and
                // SELECT that follow.
                ExecuteNonQuery(conn, roleSql);
            }
        }

        private static bool TryReadRowIntoCache()
        {
            // Signs in with SQL auth, so a missing login or user is repaired by the retry in
            // OpenConfigConnection.
            using (SqlConnection conn = OpenConfigConnection(true))
            using (SqlCommand cmd = new SqlCommand("SELECT TOP 1 * FROM dbo.tbl_system", conn))
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                // PersistCacheToDatabase keeps at most one row, so TOP 1 reads the whole
                // configuration; an empty table returns false and leaves the dictionary untouched.
                if (!reader.Read())
                    return false;

                // ReadString throws when the column is missing, while the ReadOptional helpers
                // return a default. The Optional helpers are used for the license, background-file
                // and setup columns.
                SettingsCache[KeyVersionProject] = ReadString(reader, KeyVersionProject);
                SettingsCache[KeyCustomerName] = ReadString(reader, KeyCustomerName);
                SettingsCache[KeyPassProjectCustomer] = ReadString(reader, KeyPassProjectCustomer);
                // Bit columns come back as "true" or "false", and NULL counts as "false".
                SettingsCache[KeyLockProject] = ReadBoolString(reader, KeyLockProject);
                SettingsCache[KeyUnlock] = ReadString(reader, KeyUnlock);
                SettingsCache[KeyStandAlone] = ReadBoolString(reader, KeyStandAlone);
                SettingsCache[KeyComputerNo] = ReadString(reader, KeyComputerNo);
                SettingsCache[KeyDemoMode] = ReadBoolString(reader, KeyDemoMode);
                SettingsCache[KeyEditWeight] = ReadBoolString(reader, KeyEditWeight);
                // The INT column comes back as text, e.g. 7 becomes "7"; NULL becomes "".
                SettingsCache[KeyGiveDateDemo] = ReadString(reader, KeyGiveDateDemo);
                SettingsCache[KeyTimeInterval] = ReadString(reader, KeyTimeInterval);
                SettingsCache[KeySnHarddisk] = ReadString(reader, KeySnHarddisk);
                SettingsCache[KeySnHddUnlock] = ReadString(reader, KeySnHddUnlock);
                SettingsCache[KeyShowPicBackground] = ReadString(reader, KeyShowPicBackground);
                SettingsCache[KeyShowPicBackgroundFile] = ReadOptionalString(reader, KeyShowPicBackgroundFile);
                SettingsCache[KeySqlServer] = ReadString(reader, KeySqlServer);
                SettingsCache[KeySqlDatabase] = ReadString(reader, KeySqlDatabase);
                SettingsCache[KeySqlUser] = ReadString(reader, KeySqlUser);
                SettingsCache[KeySqlPassword] = ReadString(reader, KeySqlPassword);
                SettingsCache[KeyLicenseProductId] = ReadOptionalString(reader, KeyLicenseProductId);
                SettingsCache[KeyLicenseMachineId] = ReadOptionalString(reader, KeyLicenseMachineId);
                SettingsCache[KeyLicenseType] = ReadOptionalString(reader, KeyLicenseType);
                SettingsCache[KeyLicenseExpiry] = ReadOptionalString(reader, KeyLicenseExpiry);
                SettingsCache[KeyLicenseIssuedAt] = ReadOptionalString(reader, KeyLicenseIssuedAt);
                SettingsCache[KeyLicensePayload] = ReadOptionalString(reader, KeyLicensePayload);
                SettingsCache[KeyLicenseSignature] = ReadOptionalString(reader, KeyLicenseSignature);
                SettingsCache[KeyLicenseTrialStart] = ReadOptionalString(reader, KeyLicenseTrialStart);
                SettingsCache[KeyBusinessSetupComplete] = ReadOptionalBoolString(reader, KeyBusinessSetupComplete);
                return true;
            }
        }

        private static void PersistCacheToDatabase()
        {
            // The delete and the insert share one transaction. If the insert throws, the using
            // block ends without Commit and the previous row is restored.
            using (SqlConnection conn = OpenConfigConnection(true))
            using (SqlTransaction tx = conn.BeginTransaction())
            {
                using (SqlCommand deleteCmd = new SqlCommand("DELETE FROM dbo.tbl_system", conn, tx))
                    deleteCmd.ExecuteNonQuery();

                const string insertSql = @"
INSERT INTO dbo.tbl_system (
    version_project, customer_name, passProject_customer, lock_project, keyUnlock,
    StandAlone, computer_no, DemoMode, edit_weight, give_date_demo, timeInterval,
    SN_HARDDISK, SN_HDD_Unlock, Show_Pic_Background, Show_Pic_Background_file,
    SqlServer, SqlDatabase, SqlUser, SqlPassword,
    license_product_id, license_machine_id, license_type, license_expiry,
    license_issued_at, license_payload, license_signature, license_trial_start,
    business_setup_complete
) VALUES (
    @version_project, @customer_name, @passProject_customer, @lock_project, @keyUnlock,
    @StandAlone, @computer_no, @DemoMode, @edit_weight, @give_date_demo, @timeInterval,
    @SN_HARDDISK, @SN_HDD_Unlock, @Show_Pic_Background, @Show_Pic_Background_file,
    @SqlServer, @SqlDatabase, @SqlUser, @SqlPassword,
    @license_product_id, @license_machine_id, @license_type, @license_expiry,
    @license_issued_at, @license_payload, @license_signature, @license_trial_start,
    @business_setup_complete
)";
                using (SqlCommand insertCmd = new SqlCommand(insertSql, conn, tx))
                {
                    AddParam(insertCmd, "@version_project", GetSetting(KeyVersionProject, ""));
                    AddParam(insertCmd, "@customer_name", GetSetting(KeyCustomerName, ""));
                    AddParam(insertCmd, "@passProject_customer", GetSetting(KeyPassProjectCustomer, ""));
                    // lock_project is always stored as 1, DemoMode as 0 and give_date_demo as 0,
                    // whatever the dictionary holds.
                    AddBitParam(insertCmd, "@lock_project", true);
                    AddParam(insertCmd, "@keyUnlock", GetSetting(KeyUnlock, ""));
                    AddBitParam(insertCmd, "@StandAlone", ParseBool(GetSetting(KeyStandAlone, "false")));
                    AddParam(insertCmd, "@computer_no", GetSetting(KeyComputerNo, "1"));
                    AddBitParam(insertCmd, "@DemoMode", false);
                    AddBitParam(insertCmd, "@edit_weight", ParseBool(GetSetting(KeyEditWeight, "false")));
                    AddIntParam(insertCmd, "@give_date_demo", 0);
                    AddParam(insertCmd, "@timeInterval", GetSetting(KeyTimeInterval, "1000"));
                    AddParam(insertCmd, "@SN_HARDDISK", GetSetting(KeySnHarddisk, ""));
                    AddParam(insertCmd, "@SN_HDD_Unlock", GetSetting(KeySnHddUnlock, ""));
                    AddParam(insertCmd, "@Show_Pic_Background", GetSetting(KeyShowPicBackground, "Y"));
                    AddParam(insertCmd, "@Show_Pic_Background_file", GetSetting(KeyShowPicBackgroundFile, ""));
                    // Empty SQL settings are stored as these defaults, so the next read returns
                    // them instead of "".
                    AddParam(insertCmd, "@SqlServer", GetSetting(KeySqlServer, @".\SQLEXPRESS"));
                    AddParam(insertCmd, "@SqlDatabase", GetSetting(KeySqlDatabase, "TruckWeightSTD"));
                    AddParam(insertCmd, "@SqlUser", GetSetting(KeySqlUser, "rpa"));
                    AddParam(insertCmd, "@SqlPassword", GetSetting(KeySqlPassword, "<sql-password>"));
                    AddParam(insertCmd, "@license_product_id", GetSetting(KeyLicenseProductId, ""));
                    AddParam(insertCmd, "@license_machine_id", GetSetting(KeyLicenseMachineId, ""));
                    AddParam(insertCmd, "@license_type", GetSetting(KeyLicenseType, ""));
                    AddParam(insertCmd, "@license_expiry", GetSetting(KeyLicenseExpiry, ""));
                    AddParam(insertCmd, "@license_issued_at", GetSetting(KeyLicenseIssuedAt, ""));
                    AddParam(insertCmd, "@license_payload", GetSetting(KeyLicensePayload, ""));
                    AddParam(insertCmd, "@license_signature", GetSetting(KeyLicenseSignature, ""));
                    AddParam(insertCmd, "@license_trial_start", GetSetting(KeyLicenseTrialStart, ""));
                    // Goes through IsBusinessSetupComplete, so anything other than true, 1 or yes
                    // is stored as 0.
                    AddBitParam(insertCmd, "@business_setup_complete", IsBusinessSetupComplete());
                    insertCmd.ExecuteNonQuery();
                }

                tx.Commit();
            }
        }

        private static bool TryMigrateFromLegacySources()
        {
            // Both steps must succeed: the legacy file is imported, and the imported table has a
            // row to read.
            if (TryImportLegacyMdf(AppDomain.CurrentDomain.BaseDirectory) && TryReadRowIntoCache())
                return true;
            return false;
        }

        private static bool TryImportLegacyMdf(string sourceDir)
        {
            string legacyMdf = Path.Combine(sourceDir, MdfFileName);
            string targetMdf = SystemDatabaseFilePath;
            // Nothing is imported when there is no legacy file, or when it is the target file
            // itself.
            if (!File.Exists(legacyMdf) ||
                string.Equals(legacyMdf, targetMdf, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            // An existing target is never overwritten; File.Copy with false would throw in that
            // case anyway.
            if (File.Exists(targetMdf))
                return false;

            string legacyLdf = Path.Combine(sourceDir, LdfFileName);
            string targetLdf = Path.Combine(cs_appPaths.ConfigPath, LdfFileName);
            File.Copy(legacyMdf, targetMdf, false);
            // The log file is optional and is copied only when present.
            if (File.Exists(legacyLdf))
                File.Copy(legacyLdf, targetLdf, false);
            // The imported table may be older, so columns and the SQL user are added before it is
            // read.
            EnsureSchemaAndAuth();
            // Returns false for an imported database whose table has no row.
            return TryReadRowIntoCache();
        }

        private static void TryMigrateLegacyMdfFiles()
        {
            if (File.Exists(SystemDatabaseFilePath))
                return;
            // True only when a file was copied and a row was read from it, which lets Load derive
            // the setup flag.
            _importedLegacyMdf = TryImportLegacyMdf(AppDomain.CurrentDomain.BaseDirectory);
        }

        private static void MigrateFromLegacyAppConfig()
        {
            // Load cleared the dictionary before this runs, so the SQL defaults are read from
            // App.config rather than kept.
            LoadDefaultSqlSettingsIfEmpty();
            // version_project, the background file, the trial start and the setup flag are not
            // read here, so they stay empty and the install still has to pass
            // SaveInitialBusinessSetup.
            SettingsCache[KeyCustomerName] = ReadAppSetting(KeyCustomerName, "");
            SettingsCache[KeyPassProjectCustomer] = ReadAppSetting(KeyPassProjectCustomer, "");
            SettingsCache[KeyLockProject] = ReadAppSetting(KeyLockProject, "true");
            SettingsCache[KeyUnlock] = ReadAppSetting(KeyUnlock, "");
            SettingsCache[KeyStandAlone] = ReadAppSetting(KeyStandAlone, "false");
            SettingsCache[KeyComputerNo] = ReadAppSetting(KeyComputerNo, "1");
            SettingsCache[KeyDemoMode] = ReadAppSetting(KeyDemoMode, "false");
            SettingsCache[KeyEditWeight] = ReadAppSetting(KeyEditWeight, "false");
            SettingsCache[KeyGiveDateDemo] = ReadAppSetting(KeyGiveDateDemo, "7");
            SettingsCache[KeyTimeInterval] = ReadAppSetting(KeyTimeInterval, "1000");
            SettingsCache[KeySnHarddisk] = ReadAppSetting(KeySnHarddisk, "");
            SettingsCache[KeySnHddUnlock] = ReadAppSetting(KeySnHddUnlock, "");
            SettingsCache[KeyShowPicBackground] = ReadAppSetting(KeyShowPicBackground, "Y");
            SettingsCache[KeyLicenseProductId] = ReadAppSetting(KeyLicenseProductId, "");
            SettingsCache[KeyLicenseMachineId] = ReadAppSetting(KeyLicenseMachineId, "");
            SettingsCache[KeyLicenseType] = ReadAppSetting(KeyLicenseType, "");
            SettingsCache[KeyLicenseExpiry] = ReadAppSetting(KeyLicenseExpiry, "");
            SettingsCache[KeyLicenseIssuedAt] = ReadAppSetting(KeyLicenseIssuedAt, "");
            SettingsCache[KeyLicensePayload] = ReadAppSetting(KeyLicensePayload, "");
            SettingsCache[KeyLicenseSignature] = ReadAppSetting(KeyLicenseSignature, "");
            // Writes the App.config values as the first row, which Load then reads back.
            PersistCacheToDatabase();
        }

        private static void LoadDefaultSqlSettingsIfEmpty()
        {
            // Checks only whether the key exists, not whether it is empty, so an entry holding ""
            // is kept as "".
            if (!SettingsCache.ContainsKey(KeySqlServer))
                SettingsCache[KeySqlServer] = ReadAppSetting(KeySqlServer, @".\SQLEXPRESS");
            if (!SettingsCache.ContainsKey(KeySqlDatabase))
                SettingsCache[KeySqlDatabase] = ReadAppSetting(KeySqlDatabase, "TruckWeightSTD");
            if (!SettingsCache.ContainsKey(KeySqlUser))
                SettingsCache[KeySqlUser] = ReadAppSetting(KeySqlUser, "rpa");
            if (!SettingsCache.ContainsKey(KeySqlPassword))
                SettingsCache[KeySqlPassword] = ReadAppSetting(KeySqlPassword, "<sql-password>");
        }

        private static string ReadAppSetting(string key, string defaultValue)
        {
            // A missing key and an empty value both fall back to the default.
            string value = ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        private static string ReadString(SqlDataReader reader, string column)
        {
            // GetOrdinal throws when the column is absent, so only columns that EnsureTable
            // creates are read this way.
            int ordinal = reader.GetOrdinal(column);
            if (reader.IsDBNull(ordinal))
                return "";
            // Values of any column type are turned into text through ToString.
            return reader.GetValue(ordinal).ToString();
        }

        private static string ReadOptionalString(SqlDataReader reader, string column)
        {
            // A linear, case-insensitive search by column name; a missing column gives "" instead
            // of an exception.
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i).Equals(column, StringComparison.OrdinalIgnoreCase))
                {
                    if (reader.IsDBNull(i))
                        return "";
                    return reader.GetValue(i).ToString();
                }
            }
            return "";
        }

        private static string ReadBoolString(SqlDataReader reader, string column)
        {
            int ordinal = reader.GetOrdinal(column);
            if (reader.IsDBNull(ordinal))
                return "false";
            object value = reader.GetValue(ordinal);
            // A BIT column arrives as bool; any other type is read as text through ParseBool, e.g.
            // "1" becomes "true".
            if (value is bool)
                return (bool)value ? "true" : "false";
            return ParseBool(value.ToString()) ? "true" : "false";
        }

        private static string ReadOptionalBoolString(SqlDataReader reader, string column)
        {
            // Same conversion as ReadBoolString, but a missing column gives "false" instead of an
            // exception.
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i).Equals(column, StringComparison.OrdinalIgnoreCase))
                {
                    if (reader.IsDBNull(i))
                        return "false";
                    object value = reader.GetValue(i);
                    if (value is bool)
                        return (bool)value ? "true" : "false";
                    return ParseBool(value.ToString()) ? "true" : "false";
                }
            }
            return "false";
        }

        private static string ReadGenericString(IDataReader reader, string column, string defaultValue)
        {
            try
            {
                object value = reader[column];
                if (value == null || value is DBNull)
                    return defaultValue;
                return value.ToString();
            }
            catch
            {
                return defaultValue;
            }
        }

        private static string ReadGenericBoolString(IDataReader reader, string column)
        {
            return ParseBool(ReadGenericString(reader, column, "false")) ? "true" : "false";
        }

        private static void AddParam(SqlCommand cmd, string name, string value)
        {
            // A null becomes "", so no DBNull reaches the row; GetSetting later turns that "" back
            // into the caller's default.
            cmd.Parameters.Add(name, SqlDbType.NVarChar, 500).Value = value ?? "";
        }

        private static void AddBitParam(SqlCommand cmd, string name, bool value)
        {
            cmd.Parameters.Add(name, SqlDbType.Bit).Value = value;
        }

        private static void AddIntParam(SqlCommand cmd, string name, int value)
        {
            cmd.Parameters.Add(name, SqlDbType.Int).Value = value;
        }

        private static void ExecuteNonQuery(SqlConnection conn, string sql)
        {
            // Runs without a transaction, so each DDL statement takes effect on its own.
            using (SqlCommand cmd = new SqlCommand(sql, conn))
                cmd.ExecuteNonQuery();
        }

        private static bool ParseBool(string value)
        {
            // Null and empty both read as false.
            if (string.IsNullOrEmpty(value))
                return false;
            // Only true, 1 or yes count, ignoring case and surrounding spaces, e.g. " Yes " is
            // true while "Y" and "on" are false.
            return value.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) ||
                   value.Trim().Equals("1", StringComparison.OrdinalIgnoreCase) ||
                   value.Trim().Equals("yes", StringComparison.OrdinalIgnoreCase);
        }

        private static int ParseInt(string value, int defaultValue)
        {
            int parsed;
            // Text that is not a number, and values outside the int range, both return the
            // default, e.g. "abc" or "99999999999" give defaultValue.
            return int.TryParse(value, out parsed) ? parsed : defaultValue;
        }
    }
}
