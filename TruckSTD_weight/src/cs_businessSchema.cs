/*
 * Creates each table of the main database that does not exist yet and leaves existing tables
 * untouched. Tables for both business versions are created. After that, EnsureSchema probes the
 * weight table of the chosen version for the computer_no and computer_no_out columns and stores
 * the answers in two static flags for other code to read. A table that already existed without
 * those columns is not changed, which is why the flags are read from the database rather than
 * assumed.
 */
using System;
using JallaRel;

namespace TruckSTD_weight
{
    /// <summary>
    /// Creates the main database's tables when they are missing, in the style of
    /// cs_systemConfig.EnsureTable/EnsureColumns, and tells whether the weight table has computer_no
    /// / computer_no_out.
    /// </summary>
    public static class cs_businessSchema
    {
        /// <summary>
        /// Both flags stay false until EnsureSchema has run, and each is set on its own, so a table
        /// with only one of the two columns sets only one flag.
        /// </summary>
        public static bool WeightComputerNoEnabled;
        public static bool WeightComputerNoOutEnabled;

        /// <summary>
        /// Each entry is a table name, one space, then its column list. EnsureSchema takes the name
        /// from the text before the first space, so "tblCustomer (customer_id ...)" gives
        /// "tblCustomer". Changing an entry here changes only tables created from now on, never a
        /// table that already exists.
        /// </summary>
        private static readonly string[] Tables =
        {
            @"tblWeight_4 (
        weight_no INT NOT NULL, sequence INT NULL, car_register NVARCHAR(50) NULL,
        customer_id NVARCHAR(50) NULL, customer_name NVARCHAR(250) NULL, product_id NVARCHAR(50) NULL,
        product_name NVARCHAR(250) NULL, product_unit NVARCHAR(50) NULL, place_id NVARCHAR(50) NULL,
        place_name NVARCHAR(250) NULL, weight_desc NVARCHAR(500) NULL, weight_type NVARCHAR(50) NULL,
        user_in NVARCHAR(100) NULL, user_out NVARCHAR(100) NULL, datetime_in DATETIME NULL, datetime_out DATETIME NULL,
        weight_in INT NULL, weight_out INT NULL, weight_net INT NULL, weight_tare INT NULL, weight_tare_total INT NULL,
        weight_total INT NULL, product_amount INT NULL, product_humidity_kg INT NULL, product_adulteration_kg INT NULL,
        DateOA_In INT NULL, DAteOA_Out INT NULL, product_cost FLOAT NULL, price FLOAT NULL, price_prodcut FLOAT NULL,
        price_remove FLOAT NULL, product_humidity_per FLOAT NULL, product_adulteration_per FLOAT NULL,
        Timetext_in NVARCHAR(50) NULL, Timetext_out NVARCHAR(50) NULL, chk_humidity BIT NULL, chk_adulteration BIT NULL,
        computer_no NVARCHAR(50) NULL, computer_no_out NVARCHAR(50) NULL)",
            @"tblWeight_6 (
        weight_no INT NOT NULL, sequence INT NULL, car_register NVARCHAR(50) NULL,
        customer_id NVARCHAR(50) NULL, customer_name NVARCHAR(250) NULL, product_id NVARCHAR(50) NULL,
        product_name NVARCHAR(250) NULL, product_unit NVARCHAR(50) NULL, place_id NVARCHAR(50) NULL,
        place_name NVARCHAR(250) NULL, weight_desc NVARCHAR(500) NULL, weight_type NVARCHAR(50) NULL,
        user_in NVARCHAR(100) NULL, user_out NVARCHAR(100) NULL, datetime_in DATETIME NULL, datetime_out DATETIME NULL,
        weight_in INT NULL, weight_out INT NULL, weight_net INT NULL, weight_tare INT NULL, weight_total INT NULL,
        product_amount INT NULL, DateOA_In INT NULL, DAteOA_Out INT NULL, product_cost FLOAT NULL, price FLOAT NULL,
        Timetext_in NVARCHAR(50) NULL, Timetext_out NVARCHAR(50) NULL, DateInText NVARCHAR(50) NULL,
        DateOutText NVARCHAR(50) NULL, computer_no NVARCHAR(50) NULL, computer_no_out NVARCHAR(50) NULL)",
            @"tblCustomer (customer_id NVARCHAR(50) NOT NULL, customer_name NVARCHAR(250) NULL)",
            @"tblPlace (place_id NVARCHAR(50) NOT NULL, place_name NVARCHAR(250) NULL)",
            @"tblProduct_4 (
        product_id NVARCHAR(50) NOT NULL, product_name NVARCHAR(250) NULL, product_unit NVARCHAR(50) NULL,
        product_amount INT NULL, product_cost FLOAT NULL, product_humidity_type NVARCHAR(50) NULL,
        product_adulteration_type NVARCHAR(50) NULL, chk_humidity BIT NULL, chk_adulteration BIT NULL)",
            @"tblProduct_6 (
        product_id NVARCHAR(50) NOT NULL, product_name NVARCHAR(250) NULL, product_cost FLOAT NULL,
        product_unit NVARCHAR(50) NULL, product_amount INT NULL, product_desc NVARCHAR(500) NULL)",
            @"tblPermission (
        user_id NVARCHAR(50) NOT NULL, user_name NVARCHAR(100) NULL, user_password NVARCHAR(100) NULL,
        user_level NVARCHAR(50) NULL, use_save BIT NULL, use_edit BIT NULL, use_delete BIT NULL, use_weight BIT NULL,
        use_printSlip BIT NULL, use_printReport BIT NULL, use_vip BIT NULL)",
            @"tblSettingIndicator (
        Computer_name NVARCHAR(50) NOT NULL, Port_name NVARCHAR(100) NULL, Buadrate INT NULL, Databits NVARCHAR(10) NULL,
        ParityBits NVARCHAR(20) NULL, Stopbits NVARCHAR(20) NULL, Indicator_name NVARCHAR(100) NULL,
        Indicator_type NVARCHAR(50) NULL, code1 INT NULL, code2 INT NULL, Point_tidlob INT NULL, lob_ning NVARCHAR(20) NULL,
        lob_mai_ning NVARCHAR(20) NULL, capacity_weight BIGINT NULL, stable_time INT NULL, time_sleep INT NULL,
        NumArrayUseReadWeight INT NULL)",
            @"tblProject (
        pro_weightType BIT NULL, pro_print1 BIT NULL, pro_print2 BIT NULL, pro_printType BIT NULL, pro_tareWeight BIT NULL,
        pro_dateType BIT NULL, pro_pass_unlock NVARCHAR(250) NULL, pro_dateStartProgram DATETIME NULL,
        pro_slip_language NVARCHAR(10) NULL, pro_pass_HD NVARCHAR(250) NULL, Line_OPEN BIT NULL, Line_TOKEN NVARCHAR(250) NULL,
        pro_slip_file_in NVARCHAR(500) NULL, pro_slip_file_out NVARCHAR(500) NULL, pro_slip_printer_in NVARCHAR(250) NULL,
        pro_slip_printer_out NVARCHAR(250) NULL, pro_slip_paper_in NVARCHAR(100) NULL, pro_slip_paper_out NVARCHAR(100) NULL,
        pro_price_decimal BIT NULL, pro_weight_type_default NVARCHAR(50) NULL, pro_buddhist_era BIT NULL)",
            @"tblCompany (
        company_name NVARCHAR(250) NULL, company_add NVARCHAR(500) NULL, company_tel NVARCHAR(100) NULL,
        company_fax NVARCHAR(100) NULL, company_name_en NVARCHAR(250) NULL, company_add_en NVARCHAR(500) NULL)",
            @"tblISO (
        iso_id NVARCHAR(100) NOT NULL, iso_visible BIT NULL, iso_number NVARCHAR(100) NULL, iso_up_left NVARCHAR(250) NULL,
        iso_up_right NVARCHAR(250) NULL, iso_down_left NVARCHAR(250) NULL, iso_down_right NVARCHAR(250) NULL)"
        };

        /// <summary>
        /// Creates each missing table, then reads which computer_no columns the weight table of this
        /// version has. A failed statement throws with the server's message.
        /// </summary>
        public static void EnsureSchema(cs_sql cnn)
        {
            foreach (string table in Tables)
            {
                // An entry with no space would make IndexOf return -1, and Substring would then
                // throw.
                string name = table.Substring(0, table.IndexOf(' '));
                // For tblCustomer this builds IF OBJECT_ID(N'dbo.tblCustomer', N'U') IS NULL BEGIN
                // CREATE TABLE dbo.tblCustomer (...); END, so the CREATE runs only when no user
                // table of that name exists.
                string sql = "IF OBJECT_ID(N'dbo." + name + "', N'U') IS NULL\nBEGIN\n    CREATE TABLE dbo." + table + ";\nEND";
                // The loop stops at the first failed statement, and the tables created before it
                // remain.
                if (!cnn.ExecuteData(sql))
                    throw new Exception(cnn.ErrMes);
            }
            // Every version value other than "4.4" probes tblWeight_6.
            string weightTable = cs_projct.VIP_versionproject == "4.4" ? "tblWeight_4" : "tblWeight_6";
            // Dtable gives null when the column is missing, as in frm_temp.CheckField_Null.
            WeightComputerNoEnabled = cnn.Dtable("SELECT TOP 0 computer_no FROM " + weightTable) != null;
            // TOP 0 returns no rows, so each probe only tests whether the column exists and reads
            // no data.
            WeightComputerNoOutEnabled = cnn.Dtable("SELECT TOP 0 computer_no_out FROM " + weightTable) != null;
        }
    }
}
