using System;
using System.Globalization;
using System.Collections.Generic;
using System.Data.Odbc;

using ColorMatchWebService;
using Lynx;
using Dorvotro;
using Dorvotro.Certification;
using Dorvotro.DB_interface;

namespace Zentetec
{
    /// <summary>
    /// Static container for the certification queries plus three nested helper types. Most query
    /// methods report success as an int: 1 (or a found id) on success and 0 on failure. Error text
    /// is passed back through ref or out strings rather than exceptions, so callers must inspect
    /// both the return value and the message.
    /// </summary>
    public class Certification
    {
        /// <summary>
        /// Default DSN. Each raw-query method reads this field when it is called, so assigning
        /// database_dsn changes the target of every later query without restarting anything.
        /// </summary>
        private static string g_conn_string = "DSN=DORVOTRO Lynx";
        /// <summary>
        /// Shared record-set context. It is null until database_dsn is first assigned.
        /// get_cp_print_object_data, update_cp_print_objects_realm, get_realm_id_list,
        /// get_print_objekt_id and get_print_targets_cp all use it without a null check.
        /// </summary>
        public static Cert_db_context g_db_context = null;

        /// <summary>
        /// Getter and setter for the DSN. The setter keeps g_conn_string and g_db_context pointing
        /// at the same data source, so raw queries and record-set lookups never disagree about
        /// which database they read.
        /// </summary>
        public static string database_dsn
        {
            get { return g_conn_string; }
            set
            {
                // The string is stored first, so the context built on the next line is created
                // from the new value.
                g_conn_string = value;

                // The first assignment creates the context. Later assignments only repoint its
                // connection string, so the same context object, and any record sets attached to
                // it, stays in use.
                if (null == g_db_context)
                {
                    g_db_context = new Cert_db_context(g_conn_string);
                }
                else
                {
                    // Only the connection string changes here. Existing record-set objects on the
                    // context are kept rather than rebuilt.
                    g_db_context.m_odbc_connection_string = value;
                }
            }
        }

        #region private static methods

        /// <summary>
        /// Reads a numeric column as float whatever its stored width. A float column is returned as
        /// is, a double column is narrowed, and DBNull yields 0. Callers therefore cannot tell a
        /// missing value from a stored zero.
        /// </summary>
        private static float get_float(OdbcDataReader p_db_data, string p_column)
        {
            var p_value = p_db_data[p_column];
            // The 0 default covers the DBNull case, which matches none of the branches below.
            float p_result = 0;

            if (p_value is float)
            {
                p_result = (float)p_value;
            }
            else if (p_value is double)
            {
                // Narrowing keeps about seven significant digits. For example, a stored
                // 0.123456789 comes back as roughly 0.1234568.
                p_result = (float)(double)p_value;
            }
            else if (p_value != DBNull.Value)
            {
                p_result = (float)p_value;
            }
            return p_result;
        }
        /// <summary>
        /// Integer counterpart of get_float. A DBNull column yields 0; get_measurement_rowlength
        /// relies on this to report "no row length" as 0.
        /// </summary>
        private static int get_int(OdbcDataReader p_db_data, string p_column)
        {
            var p_value = p_db_data[p_column];
            int p_result = 0;

            if (p_value is int)
            {
                p_result = (int)p_value;
            }
            else if (p_value != DBNull.Value)
            {
                p_result = (int)p_value;
            }
            return p_result;
        }

        // only digits, commas and blanks may be pasted into an id list
        private static bool is_id_list(string p_value)
        {
            if (string.IsNullOrEmpty(p_value))
            {
                return true;
            }
            foreach (char ch in p_value)
            {
                if (!(ch >= '0' && ch <= '9') && ch != ',' && ch != ' ')
                {
                    return false;
                }
            }
            return true;
        }

        // only numbers may be pasted into the sql text
        private static string sql_number(string p_value)
        {
            double p_number;
            // Parsing uses the invariant culture with NumberStyles.Float. That style allows
            // surrounding blanks, a sign, a decimal point and an exponent, but no thousands
            // separator. So "2.5" and "-1e3" pass, while "1,5" and "abc" both become the literal
            // NULL.
            if (double.TryParse(p_value, NumberStyles.Float, CultureInfo.InvariantCulture, out p_number))
            {
                // The caller's original text is returned, not the parsed number. An accepted value
                // such as " 2.5" keeps its blanks and "1e3" keeps its exponent form in the SQL.
                return p_value;
            }
            return "NULL";
        }

        #endregion

        #region private static methods - materials

        /// <summary>
        /// Formats a column through get_float with the invariant culture, so the decimal separator
        /// is always '.'. A DBNull column becomes "0", and a double column loses precision beyond
        /// float range before formatting.
        /// </summary>
        private static string get_float_string(OdbcDataReader p_db_data, string p_column)
        {
            float p_f = get_float(p_db_data, p_column);
            string p_result = p_f.ToString(CultureInfo.InvariantCulture);
            return p_result;
        }

        /// <summary>
        /// Loads every measured patch value for the given comma-separated measurement ids and fans
        /// each row out to three optional sinks: per-patch string records, density values, and a
        /// Lab array in p_cval. Any sink passed as null is skipped. Returns 1 on success and 0 with
        /// p_error_msg set when the id list is rejected, no connection is available, or the query
        /// fails.
        /// </summary>
        public static int get_evaluate_cert_values(string p_meas_id_list, List<Evaluate_cert_results> p_array_cert_res, S_cval_cs p_cval, List<float> p_density_values, ref string p_error_msg)
        {
            // The id list is pasted verbatim into the IN clause below, so it must pass the digits,
            // commas and blanks check first.
            if (!is_id_list(p_meas_id_list))
            {
                p_error_msg = "Invalid measurement id list";
                return 0;
            }

            // Rows are ordered by measurement and then by patch-field id.
            // get_meas_ref_target_and_tol_values depends on this order when it pairs result i with
            // reference patch i by position.
            string query = "select DISTINCT MV.CPMeasurePatchField_ID, MV.DeltaE, MV.DeltaE94, MV.DeltaE2000, MV.DeltaEcmc_1_1, MV.DeltaEcmc_2_1,"
                + " MV.DeltaHue, MV.DeltaChroma, MV.Density, MV.Chan0, MV.Chan1, MV.Chan2, MV.CPMeasurement_ID, MV.DeltaEToleranceOK, MV.DeltaEToleranceWarn"
                + " FROM TCPMeasureValue MV"
                + " WHERE MV.CPMeasurement_ID in (" + p_meas_id_list + ")"
                + " ORDER BY MV.CPMeasurement_ID, MV.CPMeasurePatchField_ID;";

            // Stays 1 unless the query reports an error. An empty result set still returns 1, with
            // nothing added to the sinks.
            int p_result = 1;

            // get a db connection
            string error_msg;
            // Only the connection failure and the query failure are copied into p_error_msg. On
            // success the caller's message is left as it was.
            OdbcConnection conn = Odbc_intf.get_persistent_connection(g_conn_string, out error_msg);
            if (null == conn)
            {
                p_error_msg = error_msg;
                return 0;
            }

            // A failed query is detected through error_msg rather than through the returned
            // reader. The using block disposes the reader before the connection is handed back
            // below.
            using (OdbcDataReader p_db_data = Odbc_intf.db_query_ex(conn, query, ref error_msg))
            {
                if (!string.IsNullOrEmpty(error_msg))
                {
                    p_error_msg = error_msg;
                    p_result = 0;
                }
                else
                {
                    string p_meas_id;
                    float p_density, l, a, b, p_tolspot_warn, p_tolspotok;

                    // The row count is taken before the first Read and becomes the length of the
                    // new s_cieval array. Rows are then stored at p_val_index in read order.
                    var p_num_patches = p_db_data.RecordsAffected;
                    if (null != p_cval)
                    {
                        // Replaces any earlier s_cieval array on the caller's object, so results
                        // from a previous call are dropped.
                        p_cval.s_cieval = new S_cieval_cs[p_num_patches];

                    }

                    int p_val_index = 0;
                    // Reads each row once and fills all requested sinks from the same values.
                    // Index p_val_index keeps s_cieval aligned with the order of p_array_cert_res
                    // and p_density_values.
                    while (p_db_data.Read())
                    {
                        // The two id columns are unboxed directly as int, unlike the colour and
                        // tolerance columns, which go through get_float and tolerate DBNull.
                        var index_PatchField_ID = (int)p_db_data["CPMeasurePatchField_ID"];
                        l = get_float(p_db_data, "Chan0");
                        a = get_float(p_db_data, "Chan1");
                        b = get_float(p_db_data, "Chan2");
                        p_density = get_float(p_db_data, "Density");
                        p_tolspotok = get_float(p_db_data, "DeltaEToleranceOK");
                        p_tolspot_warn = get_float(p_db_data, "DeltaEToleranceWarn");
                        var index_Measurement_ID = (int)p_db_data["CPMeasurement_ID"];

                        // set values
                        p_meas_id = index_PatchField_ID.ToString(CultureInfo.InvariantCulture);

                        // Each record is appended before it is filled, so the list grows by
                        // exactly one entry per row. Every numeric field is stored as
                        // invariant-culture text.
                        if (null != p_array_cert_res)
                        {
                            var res = new Evaluate_cert_results();
                            p_array_cert_res.Add(res);

                            res.m_PatchField_ID = p_meas_id;
                            res.m_DeltaE = get_float_string(p_db_data, "DeltaE");
                            res.m_DeltaE94 = get_float_string(p_db_data, "DeltaE94");
                            res.m_DeltaE2000 = get_float_string(p_db_data, "DeltaE2000");
                            res.m_DeltaEcmc_1_1 = get_float_string(p_db_data, "DeltaEcmc_1_1");
                            res.m_DeltaEcmc_2_1 = get_float_string(p_db_data, "DeltaEcmc_2_1");
                            res.m_DeltaHue = get_float_string(p_db_data, "DeltaHue");
                            res.m_DeltaChroma = get_float_string(p_db_data, "DeltaChroma");
                            // Density, channel and tolerance values reuse the floats already read
                            // above. The delta-E columns are read and formatted on demand through
                            // get_float_string.
                            res.m_Density = p_density.ToString(CultureInfo.InvariantCulture);
                            res.m_Chan0 = l.ToString(CultureInfo.InvariantCulture);
                            res.m_Chan1 = a.ToString(CultureInfo.InvariantCulture);
                            res.m_Chan2 = b.ToString(CultureInfo.InvariantCulture);
                            res.m_Measurement_ID = index_Measurement_ID.ToString(CultureInfo.InvariantCulture);
                            res.m_TolSpotOK = p_tolspotok.ToString(CultureInfo.InvariantCulture);
                            res.m_TolSpotWarn = p_tolspot_warn.ToString(CultureInfo.InvariantCulture);
                        }

                        // Density values are collected in row order, one per patch, including
                        // zeros produced from DBNull columns.
                        if (null != p_density_values)
                        {
                            p_density_values.Add(p_density);
                        }

                        // Each s_cieval entry carries the patch-field id as its field name and
                        // Chan0..Chan2 as Lab l, a, b.
                        if (null != p_cval)
                        {
                            p_cval.s_cieval[p_val_index] = new S_cieval_cs();
                            p_cval.s_cieval[p_val_index].c_fieldname = p_meas_id;

                            p_cval.s_cieval[p_val_index].r_lab.l = l;
                            p_cval.s_cieval[p_val_index].r_lab.a = a;
                            p_cval.s_cieval[p_val_index].r_lab.b = b;
                            // The measurement id of the row is stored, as a float, in target_lab.l
                            // of the entry.
                            p_cval.s_cieval[p_val_index].target_lab.l = index_Measurement_ID;
                        }

                        // The index advances for every row whether or not p_cval was supplied,
                        // keeping positions consistent across the sinks.
                        p_val_index++;
                    }
                }
            }

            // Runs on both the success path and the query-error path. The earlier returns happen
            // before a connection was obtained or without one being borrowed.
            Odbc_intf.return_persistent_connection(conn);
            return p_result;
        }

        /// <summary>
        /// Looks up which print object a measurement was taken on. Returns its CPPrintObject_ID, or
        /// 0 when the id is not positive, no connection is available, the query fails, or no row
        /// exists. The three ref outputs are written only when MeasureDeviceProperties holds XML,
        /// and p_substrate_relative is only ever raised to 1, never reset.
        /// </summary>
        public static int get_print_target_ID(int p_measurement_id, ref int p_substrate_relative, ref string p_OrigTarWp, ref string p_OrigMeasWp)
        {
            if (p_measurement_id <= 0)
            {
                return 0;
            }

            // get a db connection
            string p_error_msg;
            OdbcConnection conn = Odbc_intf.get_persistent_connection(g_conn_string, out p_error_msg);
            if (null == conn)
            {
                return 0;
            }

            string query = "SELECT CPPrintObject_ID, MeasureDeviceProperties"
                           + " FROM TCPMeasurement"
                           + " WHERE ID = " + p_measurement_id;

            int p_ID = 0;

            // The query error text is local here and is not passed to the caller; a failure shows
            // up only as a return value of 0.
            using (OdbcDataReader p_db_data = Odbc_intf.db_query_ex(conn, query, ref p_error_msg))
            {
                if (!string.IsNullOrEmpty(p_error_msg))
                {
                    p_ID = 0;
                }
                else if (p_db_data.Read())
                {
                    object p_ID_tmp = p_db_data["CPPrintObject_ID"];
                    // CPPrintObject_ID and MeasureDeviceProperties are cast directly, so the row
                    // is expected to hold an integer id and a string in these columns.
                    p_ID = (int)p_ID_tmp;

                    p_ID_tmp = p_db_data["MeasureDeviceProperties"];
                    string xml_string = (string)p_ID_tmp;

                    // Attributes are read from the MeasurementInfo element. SubstrateRelative
                    // counts only when its text is exactly "1"; any other value leaves the
                    // caller's p_substrate_relative unchanged.
                    if (Lynx.xml_is_xml_format(xml_string))
                    {
                        string field = Lynx.xml_get_attribute(xml_string, "MeasurementInfo", "SubstrateRelative");
                        if ("1" == field)
                        {
                            p_substrate_relative = 1;
                        }

                        // The original target and measurement white points are copied as raw
                        // attribute text without any parsing.
                        p_OrigTarWp = Lynx.xml_get_attribute(xml_string, "MeasurementInfo", "OriginalTargetWp");
                        p_OrigMeasWp = Lynx.xml_get_attribute(xml_string, "MeasurementInfo", "OriginalMeasWp");
                    }
                }
            }

            Odbc_intf.return_persistent_connection(conn);
            return p_ID;
        }

        #endregion

        #region private static methods - ppo

        #region db column < --- > Evaluate_tolerances or CTOleranceInfo_cs (intermediate object)

        /// <summary>
        /// Converts the float tolerance set into the string form used by Evaluate_tolerances. Every
        /// value is formatted with the invariant culture, so a -1 sentinel left by set_to_minus_one
        /// becomes the text "-1". Single-patch lists are joined with commas, for example {1.5, 2}
        /// gives "1.5,2". A null array leaves the target field untouched.
        /// </summary>
        private static void tolerance_info_to_evaluate_tolerances(CToleranceInfo_cs p_tol_data_fl, Evaluate_tolerances p_tol_data)
        {
            // The proof standard code, delta-E formula and measurement condition are copied as
            // text, with no conversion.
            p_tol_data.m_po_ProofStandCode = p_tol_data_fl.m_proof_stand_code;
            p_tol_data.m_po_DeltaEType = p_tol_data_fl.m_de_formula;

            p_tol_data.m_meas_condition = p_tol_data_fl.m_meas_condition;

            p_tol_data.m_po_TolPaperSimul = p_tol_data_fl.m_fTolPaperSimul.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolPaperSimulWarn = p_tol_data_fl.m_fTolPaperSimulWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolPrimCol = p_tol_data_fl.m_fTolPrimCol.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolPrimColWarn = p_tol_data_fl.m_fTolPrimColWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolAverage = p_tol_data_fl.m_fTolAverage.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolAverageWarn = p_tol_data_fl.m_fTolAverageWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolAbsMax = p_tol_data_fl.m_fTolAbsMax.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolAbsMaxWarn = p_tol_data_fl.m_fTolAbsMaxWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_Tol95Quantile = p_tol_data_fl.m_fTol95Quantile.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_Tol95QuantileWarn = p_tol_data_fl.m_fTol95QuantileWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolMaxGray = p_tol_data_fl.m_fTolMaxGray.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolMaxGrayWarn = p_tol_data_fl.m_fTolMaxGrayWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolMeanGray = p_tol_data_fl.m_fTolMeanGray.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolMeanGrayWarn = p_tol_data_fl.m_fTolMeanGrayWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolSkin = p_tol_data_fl.m_fTolSkin.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolSkinWarn = p_tol_data_fl.m_fTolSkinWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolMeanSkin = p_tol_data_fl.m_fTolMeanSkin.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolMeanSkinWarn = p_tol_data_fl.m_fTolMeanSkinWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolHue = p_tol_data_fl.m_fTolHue.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolHueWarn = p_tol_data_fl.m_fTolHueWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolGrayHue = p_tol_data_fl.m_fTolGrayHue.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolGrayHueWarn = p_tol_data_fl.m_fTolGrayHueWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolGrayChroma = p_tol_data_fl.m_fTolGrayChroma.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolGrayChromaWarn = p_tol_data_fl.m_fTolGrayChromaWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolSpot = p_tol_data_fl.m_fTolSpot.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolSpotWarn = p_tol_data_fl.m_fTolSpotWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolMeanSpot = p_tol_data_fl.m_fTolMeanSpot.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolMeanSpotWarn = p_tol_data_fl.m_fTolMeanSpotWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_ToleranceMeanOuterGamut = p_tol_data_fl.m_fToleranceMeanOuterGamut.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_ToleranceMeanOuterGamutWarn = p_tol_data_fl.m_fToleranceMeanOuterGamutWarn.ToString(CultureInfo.InvariantCulture);

            p_tol_data.m_po_ToleranceMeanGrayChroma = p_tol_data_fl.m_fToleranceMeanGrayChroma.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_ToleranceMeanGrayChromaWarn = p_tol_data_fl.m_fToleranceMeanGrayChromaWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolerancePaperWhiteL = p_tol_data_fl.m_fTolerancePaperWhiteL.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolerancePaperWhiteLWarn = p_tol_data_fl.m_fTolerancePaperWhiteLWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolerancePaperWhiteA = p_tol_data_fl.m_fTolerancePaperWhiteA.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolerancePaperWhiteAWarn = p_tol_data_fl.m_fTolerancePaperWhiteAWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolerancePaperWhiteB = p_tol_data_fl.m_fTolerancePaperWhiteB.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolerancePaperWhiteBWarn = p_tol_data_fl.m_fTolerancePaperWhiteBWarn.ToString(CultureInfo.InvariantCulture);

            p_tol_data.m_po_TolerancePriaSecColor = p_tol_data_fl.m_fTolerancePriaSecColor.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolerancePriaSecColorWarn = p_tol_data_fl.m_fTolerancePriaSecColorWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolerancePriaSecHue = p_tol_data_fl.m_fTolerancePriaSecHue.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_TolerancePriaSecHueWarn = p_tol_data_fl.m_fTolerancePriaSecHueWarn.ToString(CultureInfo.InvariantCulture);

            p_tol_data.m_po_ToleranceBlackPointDiff = p_tol_data_fl.m_fToleranceBlackPointDiff.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_ToleranceBlackPointDiffWarn = p_tol_data_fl.m_fToleranceBlackPointDiffWarn.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_ToleranceWhitePointDiff = p_tol_data_fl.m_fToleranceWhitePointDiff.ToString(CultureInfo.InvariantCulture);
            p_tol_data.m_po_ToleranceWhitePointDiffWarn = p_tol_data_fl.m_fToleranceWhitePointDiffWarn.ToString(CultureInfo.InvariantCulture);

            // Builds the comma list element by element; the warn list below does the same job with
            // Array.ConvertAll. Both produce the same "a,b,c" format that
            // xml_string_to_tolerance_info splits on ','.
            if (null != p_tol_data_fl.m_fSinglePatchTolerances)
            {
                var p_tollist = new string[p_tol_data_fl.m_fSinglePatchTolerances.Length];
                for (int i = 0; i < p_tol_data_fl.m_fSinglePatchTolerances.Length; i++)
                {
                    p_tollist[i] = p_tol_data_fl.m_fSinglePatchTolerances[i].ToString(CultureInfo.InvariantCulture);
                }
                p_tol_data.m_po_SinglePatchTolerances = String.Join(",", p_tollist);
            }

            if (null != p_tol_data_fl.m_fSinglePatchTolerancesWarn)
            {
                p_tol_data.m_po_SinglePatchTolerancesWarn = String.Join(",", Array.ConvertAll(p_tol_data_fl.m_fSinglePatchTolerancesWarn, f => f.ToString(CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Fills a CToleranceInfo_cs from one print object. It resets every float to -1 and both
        /// patch lists to null, then sets the proof standard code and delta-E type from their
        /// enums. If valid tolerance XML is present, that XML alone supplies the values and the
        /// method returns. Otherwise each non-null tolerance column is copied and every other field
        /// keeps -1.
        /// </summary>
        public static void print_object_to_tolerance_data(NDLG_CPPrintObject p_print_object, CToleranceInfo_cs p_tol_data_fl)
        {
            // The reset to -1 comes first so that any tolerance missing from both the XML and the
            // columns reads as -1, not as a value left over from earlier use of the object.
            p_tol_data_fl.set_to_minus_one();

            p_tol_data_fl.m_proof_stand_code = Dorvotro_db_context.enum_to_string<Db_proof_standard_code>(p_print_object.m_ProofStandardCode);
            p_tol_data_fl.m_de_formula = Dorvotro_db_context.enum_to_string<Db_certification_delta_e_type>(p_print_object.m_DeltaEType);

            // True only when XML is present, begins with "<?xml", parses, and has the
            // ObjectToleranceInfo root. If any of these fails, the method falls back to the column
            // values below.
            bool other_tolerance_values_set = false;
            // tolerances using xml format
            if (null != p_print_object.m_XmlToleranceData
                && p_print_object.m_XmlToleranceData.StartsWith("<?xml", StringComparison.InvariantCulture))
            {
                string err_msg;
                // The parse error text is discarded. The XML reader returns false before writing
                // any field, so the fallback path starts from the -1 state plus the two codes set
                // above.
                if (xml_string_to_tolerance_info(p_print_object.m_XmlToleranceData, p_tol_data_fl, out err_msg))
                {
                    other_tolerance_values_set = true;
                }
            }

            // The XML takes precedence over the columns. Once it has been applied, the individual
            // column values of the print object are ignored entirely.
            if (other_tolerance_values_set)
            {
                return;
            }

            // tolerances only in certain db columns
            if (p_print_object.m_TolerancePaperSimul != null)
            {
                p_tol_data_fl.m_fTolPaperSimul = (float)p_print_object.m_TolerancePaperSimul;
            }

            if (p_print_object.m_TolerancePaperSimulWarn != null)
            {
                p_tol_data_fl.m_fTolPaperSimulWarn = (float)p_print_object.m_TolerancePaperSimulWarn;
            }

            if (p_print_object.m_TolerancePrimColor != null)
            {
                p_tol_data_fl.m_fTolPrimCol = (float)p_print_object.m_TolerancePrimColor;
            }

            if (p_print_object.m_TolerancePrimColorWarn != null)
            {
                p_tol_data_fl.m_fTolPrimColWarn = (float)p_print_object.m_TolerancePrimColorWarn;
            }

            if (p_print_object.m_ToleranceMeanValue != null)
            {
                p_tol_data_fl.m_fTolAverage = (float)p_print_object.m_ToleranceMeanValue;
            }

            if (p_print_object.m_ToleranceMeanValueWarn != null)
            {
                p_tol_data_fl.m_fTolAverageWarn = (float)p_print_object.m_ToleranceMeanValueWarn;
            }

            if (p_print_object.m_ToleranceAbsMaximum != null)
            {
                p_tol_data_fl.m_fTolAbsMax = (float)p_print_object.m_ToleranceAbsMaximum;
            }

            if (p_print_object.m_ToleranceAbsMaximumWarn != null)
            {
                p_tol_data_fl.m_fTolAbsMaxWarn = (float)p_print_object.m_ToleranceAbsMaximumWarn;
            }

            if (p_print_object.m_Tolerance95Quantile != null)
            {
                p_tol_data_fl.m_fTol95Quantile = (float)p_print_object.m_Tolerance95Quantile;
            }

            if (p_print_object.m_Tolerance95QuantileWarn != null)
            {
                p_tol_data_fl.m_fTol95QuantileWarn = (float)p_print_object.m_Tolerance95QuantileWarn;
            }

            if (p_print_object.m_ToleranceGray != null)
            {
                p_tol_data_fl.m_fTolMaxGray = (float)p_print_object.m_ToleranceGray;
            }

            if (p_print_object.m_ToleranceGrayWarn != null)
            {
                p_tol_data_fl.m_fTolMaxGrayWarn = (float)p_print_object.m_ToleranceGrayWarn;
            }

            if (p_print_object.m_ToleranceMeanGray != null)
            {
                p_tol_data_fl.m_fTolMeanGray = (float)p_print_object.m_ToleranceMeanGray;
            }

            if (p_print_object.m_ToleranceMeanGrayWarn != null)
            {
                p_tol_data_fl.m_fTolMeanGrayWarn = (float)p_print_object.m_ToleranceMeanGrayWarn;
            }

            if (p_print_object.m_ToleranceSkin != null)
            {
                p_tol_data_fl.m_fTolSkin = (float)p_print_object.m_ToleranceSkin;
            }

            if (p_print_object.m_ToleranceSkinWarn != null)
            {
                p_tol_data_fl.m_fTolSkinWarn = (float)p_print_object.m_ToleranceSkinWarn;
            }

            if (p_print_object.m_ToleranceMeanSkin != null)
            {
                p_tol_data_fl.m_fTolMeanSkin = (float)p_print_object.m_ToleranceMeanSkin;
            }

            if (p_print_object.m_ToleranceMeanSkinWarn != null)
            {
                p_tol_data_fl.m_fTolMeanSkinWarn = (float)p_print_object.m_ToleranceMeanSkinWarn;
            }

            if (p_print_object.m_ToleranceHue != null)
            {
                p_tol_data_fl.m_fTolHue = (float)p_print_object.m_ToleranceHue;
            }

            if (p_print_object.m_ToleranceHueWarn != null)
            {
                p_tol_data_fl.m_fTolHueWarn = (float)p_print_object.m_ToleranceHueWarn;
            }
            if (p_print_object.m_ToleranceGrayHue != null)
            {
                p_tol_data_fl.m_fTolGrayHue = (float)p_print_object.m_ToleranceGrayHue;
            }

            if (p_print_object.m_ToleranceGrayHueWarn != null)
            {
                p_tol_data_fl.m_fTolGrayHueWarn = (float)p_print_object.m_ToleranceGrayHueWarn;
            }

            if (p_print_object.m_ToleranceGrayChroma != null)
            {
                p_tol_data_fl.m_fTolGrayChroma = (float)p_print_object.m_ToleranceGrayChroma;
            }

            if (p_print_object.m_ToleranceGrayChromaWarn != null)
            {
                p_tol_data_fl.m_fTolGrayChromaWarn = (float)p_print_object.m_ToleranceGrayChromaWarn;
            }

            if (p_print_object.m_ToleranceSpot != null)
            {
                p_tol_data_fl.m_fTolSpot = (float)p_print_object.m_ToleranceSpot;
            }

            if (p_print_object.m_ToleranceSpotWarn != null)
            {
                p_tol_data_fl.m_fTolSpotWarn = (float)p_print_object.m_ToleranceSpotWarn;
            }

            if (p_print_object.m_ToleranceMeanSpot != null)
            {
                p_tol_data_fl.m_fTolMeanSpot = (float)p_print_object.m_ToleranceMeanSpot;
            }

            if (p_print_object.m_ToleranceMeanSpotWarn != null)
            {
                p_tol_data_fl.m_fTolMeanSpotWarn = (float)p_print_object.m_ToleranceMeanSpotWarn;
            }

            if (p_print_object.m_ToleranceMeanOuterGamut != null)
            {
                p_tol_data_fl.m_fToleranceMeanOuterGamut = (float)p_print_object.m_ToleranceMeanOuterGamut;
            }

            if (p_print_object.m_ToleranceMeanOuterGamutWarn != null)
            {
                p_tol_data_fl.m_fToleranceMeanOuterGamutWarn = (float)p_print_object.m_ToleranceMeanOuterGamutWarn;
            }

            if (p_print_object.m_ToleranceMeanGrayChroma != null)
            {
                p_tol_data_fl.m_fToleranceMeanGrayChroma = (float)p_print_object.m_ToleranceMeanGrayChroma;
            }

            if (p_print_object.m_ToleranceMeanGrayChromaWarn != null)
            {
                p_tol_data_fl.m_fToleranceMeanGrayChromaWarn = (float)p_print_object.m_ToleranceMeanGrayChromaWarn;
            }

            if (p_print_object.m_TolerancePaperWhiteL != null)
            {
                p_tol_data_fl.m_fTolerancePaperWhiteL = (float)p_print_object.m_TolerancePaperWhiteL;
            }

            if (p_print_object.m_TolerancePaperWhiteLWarn != null)
            {
                p_tol_data_fl.m_fTolerancePaperWhiteLWarn = (float)p_print_object.m_TolerancePaperWhiteLWarn;
            }

            if (p_print_object.m_TolerancePaperWhiteA != null)
            {
                p_tol_data_fl.m_fTolerancePaperWhiteA = (float)p_print_object.m_TolerancePaperWhiteA;
            }

            if (p_print_object.m_TolerancePaperWhiteAWarn != null)
            {
                p_tol_data_fl.m_fTolerancePaperWhiteAWarn = (float)p_print_object.m_TolerancePaperWhiteAWarn;
            }

            if (p_print_object.m_TolerancePaperWhiteB != null)
            {
                p_tol_data_fl.m_fTolerancePaperWhiteB = (float)p_print_object.m_TolerancePaperWhiteB;
            }

            if (p_print_object.m_TolerancePaperWhiteBWarn != null)
            {
                p_tol_data_fl.m_fTolerancePaperWhiteBWarn = (float)p_print_object.m_TolerancePaperWhiteBWarn;
            }

            if (p_print_object.m_TolerancePriaSecColor != null)
            {
                p_tol_data_fl.m_fTolerancePriaSecColor = (float)p_print_object.m_TolerancePriaSecColor;
            }

            if (p_print_object.m_TolerancePriaSecColorWarn != null)
            {
                p_tol_data_fl.m_fTolerancePriaSecColorWarn = (float)p_print_object.m_TolerancePriaSecColorWarn;
            }

            if (p_print_object.m_TolerancePriaSecHue != null)
            {
                p_tol_data_fl.m_fTolerancePriaSecHue = (float)p_print_object.m_TolerancePriaSecHue;
            }

            if (p_print_object.m_TolerancePriaSecHueWarn != null)
            {
                p_tol_data_fl.m_fTolerancePriaSecHueWarn = (float)p_print_object.m_TolerancePriaSecHueWarn;
            }
        }

        #endregion


        /// <summary>
        /// Shortcut over get_cp_print_object_data that fills only the Evaluate_tolerances list and
        /// discards the proof standard name.
        /// </summary>
        public static int get_evaluate_tolerance_values(string p_realm_id, string p_print_tar_id_list, List<Evaluate_tolerances> p_tolerance_data, ref string p_error_msg)
        {
            string p_proof_standard_name = null;
            return get_cp_print_object_data(p_realm_id, p_print_tar_id_list, p_tolerance_data, null, null, ref p_proof_standard_name, ref p_error_msg);
        }

        /// <summary>
        /// Loads print objects by realm id or by a list of print-target ids and turns each into the
        /// requested outputs: string tolerances, float tolerances and ink information. Any list
        /// passed as null is skipped. Returns 0 with a message on a rejected id or a lookup error,
        /// and 1 otherwise, including when no object matches.
        /// </summary>
        public static int get_cp_print_object_data(string p_realm_id, string p_print_tar_id_list, List<Evaluate_tolerances> p_tolerance_data,
                                                   List<CToleranceInfo_cs> p_tolerance_data_fl, List<Print_object_ink_info> p_ink_info_list,
                                                   ref string p_proof_standard_name, ref string p_error_msg)
        {
            string search_string = "";
            // The realm id takes precedence. When it is non-empty, the print-target id list is not
            // consulted at all.
            if (0 < p_realm_id.Length)
            {
                if (!is_id_list(p_realm_id))
                {
                    p_error_msg = "Invalid realm id";
                    return 0;
                }
                // Realm mode orders by History, and the loop below stops after the first object.
                // Realm mode therefore yields at most one print object.
                search_string = "WHERE RealmID = " + p_realm_id + " ORDER BY History";
            }
            else if (0 < p_print_tar_id_list.Length)
            {
                if (!is_id_list(p_print_tar_id_list))
                {
                    p_error_msg = "Invalid print target id list";
                    return 0;
                }
                // When both ids are empty, search_string stays "" and find_list receives no WHERE
                // clause.
                search_string = "WHERE ID in (" + p_print_tar_id_list + ") ORDER BY ID";
            }

            // Uses the shared g_db_context, so database_dsn must have been set beforehand.
            // find_list writes p_error_msg directly, replacing any earlier caller text.
            var list = g_db_context.CPPrintObjects.find_list(search_string, out p_error_msg);

            if (!string.IsNullOrEmpty(p_error_msg))
            {
                return 0;
            }

            foreach (NDLG_CPPrintObject p_print_object in list)
            {
                CToleranceInfo_cs p_cur_tol_info = null;

                // A float tolerance object is built whenever either tolerance list is requested,
                // because the string form is derived from the float form.
                if (null != p_tolerance_data_fl || null != p_tolerance_data)
                {
                    p_cur_tol_info = new CToleranceInfo_cs();

                    if (null != p_tolerance_data_fl)
                    {
                        p_tolerance_data_fl.Add(p_cur_tol_info);
                    }

                    print_object_to_tolerance_data(p_print_object, p_cur_tol_info);
                }

                if (null != p_tolerance_data)
                {
                    var p_cur_tar = new Evaluate_tolerances();
                    p_tolerance_data.Add(p_cur_tar);

                    // p_cur_tol_info is non-null here: p_tolerance_data being non-null is one of
                    // the two conditions that created it above.
                    tolerance_info_to_evaluate_tolerances(p_cur_tol_info, p_cur_tar);

                    // The id and patch-field count are formatted with the current culture's
                    // ToString, unlike the invariant formatting used for the tolerance values.
                    p_cur_tar.m_po_ID = (p_print_object.m_ID).ToString();
                    p_cur_tar.m_po_Name = p_print_object.m_Name;

                    p_cur_tar.m_po_ProofSupplier = p_print_object.m_ProofSupplierName;
                    p_cur_tar.m_po_ProofStandName = p_print_object.m_ProofStandardName;

                    p_cur_tar.m_po_RefValueFilename = p_print_object.m_RefValueIdent;
                    p_cur_tar.m_po_TargetValueFilename = p_print_object.m_TargetValueIdent;
                    p_cur_tar.m_po_PatchFieldsPerLine = (p_print_object.m_PatchFieldsPerLine).ToString();
                }

                if (null != p_ink_info_list)
                {
                    var p_cur_ink_info = new Print_object_ink_info();

                    p_ink_info_list.Add(p_cur_ink_info);

                    p_cur_ink_info.m_num_channels = p_print_object.m_NumChannels;
                    // All eight channel names and substitutions are appended whatever
                    // m_NumChannels says. Each list therefore always has eight entries, and unused
                    // channels carry whatever the columns hold.
                    p_cur_ink_info.m_ink_name_ch.Add(p_print_object.m_InkNameCh0);
                    p_cur_ink_info.m_ink_name_ch.Add(p_print_object.m_InkNameCh1);
                    p_cur_ink_info.m_ink_name_ch.Add(p_print_object.m_InkNameCh2);
                    p_cur_ink_info.m_ink_name_ch.Add(p_print_object.m_InkNameCh3);
                    p_cur_ink_info.m_ink_name_ch.Add(p_print_object.m_InkNameCh4);
                    p_cur_ink_info.m_ink_name_ch.Add(p_print_object.m_InkNameCh5);
                    p_cur_ink_info.m_ink_name_ch.Add(p_print_object.m_InkNameCh6);
                    p_cur_ink_info.m_ink_name_ch.Add(p_print_object.m_InkNameCh7);

                    p_cur_ink_info.m_ink_subst_ch.Add(p_print_object.m_InkSubstCh0);
                    p_cur_ink_info.m_ink_subst_ch.Add(p_print_object.m_InkSubstCh1);
                    p_cur_ink_info.m_ink_subst_ch.Add(p_print_object.m_InkSubstCh2);
                    p_cur_ink_info.m_ink_subst_ch.Add(p_print_object.m_InkSubstCh3);
                    p_cur_ink_info.m_ink_subst_ch.Add(p_print_object.m_InkSubstCh4);
                    p_cur_ink_info.m_ink_subst_ch.Add(p_print_object.m_InkSubstCh5);
                    p_cur_ink_info.m_ink_subst_ch.Add(p_print_object.m_InkSubstCh6);
                    p_cur_ink_info.m_ink_subst_ch.Add(p_print_object.m_InkSubstCh7);
                }

                // Overwritten on every pass, so it ends as the name of the last object processed.
                // If no object matched, the caller's value is left unchanged.
                p_proof_standard_name = p_print_object.m_ProofStandardName;

                if (0 < p_realm_id.Length)
                {
                    break;
                }
            }

            return 1;
        }
        #endregion
        #region private static methods - ppo tolerance

        #region private static methods - ppo cert tol data


        /// <summary>
        /// Serialises the string tolerances into an ObjectToleranceInfo XML document for the
        /// XmlToleranceData column. DeltaEType is always written; every other element is written
        /// only when its text is non-empty. A "-1" sentinel is non-empty and is therefore written.
        /// Element names match the cases read by xml_string_to_tolerance_info, apart from
        /// ProofStandardName, which that reader has no case for.
        /// </summary>
        private static string eval_tolerances_to_xml_string(Evaluate_tolerances p_eval_tolerances)
        {
            Xml_doc p_xml_doc = new Xml_doc();

            Xml_node p_root = p_xml_doc.set_root_name("ObjectToleranceInfo");

            p_root.new_node("DeltaEType", p_eval_tolerances.m_po_DeltaEType);

            // MeasCondition travels only in this XML. eval_tolerances_to_sql_string writes no
            // column for it, and print_object_to_tolerance_data reads it only from the XML.
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_meas_condition))
            {
                p_root.new_node("MeasCondition", p_eval_tolerances.m_meas_condition);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_ProofStandName))
            {
                p_root.new_node("ProofStandardName", p_eval_tolerances.m_po_ProofStandName);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_ProofStandCode))
            {
                p_root.new_node("ProofStandardCode", p_eval_tolerances.m_po_ProofStandCode);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolMeanSpot))
            {
                p_root.new_node("ToleranceMeanSpot", p_eval_tolerances.m_po_TolMeanSpot);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolMeanSpotWarn))
            {
                p_root.new_node("ToleranceMeanSpotWarn", p_eval_tolerances.m_po_TolMeanSpotWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolPaperSimul))
            {
                p_root.new_node("TolerancePaperSimul", p_eval_tolerances.m_po_TolPaperSimul);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolPaperSimulWarn))
            {
                p_root.new_node("TolerancePaperSimulWarn", p_eval_tolerances.m_po_TolPaperSimulWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolPrimCol))
            {
                p_root.new_node("TolerancePrimColor", p_eval_tolerances.m_po_TolPrimCol);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolPrimColWarn))
            {
                p_root.new_node("TolerancePrimColorWarn", p_eval_tolerances.m_po_TolPrimColWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePriaSecColor))
            {
                p_root.new_node("TolerancePriaSecColor", p_eval_tolerances.m_po_TolerancePriaSecColor);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePriaSecColorWarn))
            {
                p_root.new_node("TolerancePriaSecColorWarn", p_eval_tolerances.m_po_TolerancePriaSecColorWarn);
            }

            // The XML names do not always match the field names. For example, m_po_TolAverage is
            // written as ToleranceMeanValue and m_po_TolMaxGray as ToleranceGray, mirroring the
            // print-object column names.
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolAverage))
            {
                p_root.new_node("ToleranceMeanValue", p_eval_tolerances.m_po_TolAverage);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolAverageWarn))
            {
                p_root.new_node("ToleranceMeanValueWarn", p_eval_tolerances.m_po_TolAverageWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolAbsMax))
            {
                p_root.new_node("ToleranceAbsMaximum", p_eval_tolerances.m_po_TolAbsMax);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolAbsMaxWarn))
            {
                p_root.new_node("ToleranceAbsMaximumWarn", p_eval_tolerances.m_po_TolAbsMaxWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolHue))
            {
                p_root.new_node("ToleranceHue", p_eval_tolerances.m_po_TolHue);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolHueWarn))
            {
                p_root.new_node("ToleranceHueWarn", p_eval_tolerances.m_po_TolHueWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePriaSecHue))
            {
                p_root.new_node("TolerancePriaSecHue", p_eval_tolerances.m_po_TolerancePriaSecHue);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePriaSecHueWarn))
            {
                p_root.new_node("TolerancePriaSecHueWarn", p_eval_tolerances.m_po_TolerancePriaSecHueWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePaperWhiteL))
            {
                p_root.new_node("TolerancePaperWhiteL", p_eval_tolerances.m_po_TolerancePaperWhiteL);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePaperWhiteLWarn))
            {
                p_root.new_node("TolerancePaperWhiteLWarn", p_eval_tolerances.m_po_TolerancePaperWhiteLWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePaperWhiteA))
            {
                p_root.new_node("TolerancePaperWhiteA", p_eval_tolerances.m_po_TolerancePaperWhiteA);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePaperWhiteAWarn))
            {
                p_root.new_node("TolerancePaperWhiteAWarn", p_eval_tolerances.m_po_TolerancePaperWhiteAWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePaperWhiteB))
            {
                p_root.new_node("TolerancePaperWhiteB", p_eval_tolerances.m_po_TolerancePaperWhiteB);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePaperWhiteBWarn))
            {
                p_root.new_node("TolerancePaperWhiteBWarn", p_eval_tolerances.m_po_TolerancePaperWhiteBWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolGrayHue))
            {
                p_root.new_node("ToleranceGrayHue", p_eval_tolerances.m_po_TolGrayHue);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolGrayHueWarn))
            {
                p_root.new_node("ToleranceGrayHueWarn", p_eval_tolerances.m_po_TolGrayHueWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolGrayChroma))
            {
                p_root.new_node("ToleranceGrayChroma", p_eval_tolerances.m_po_TolGrayChroma);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolGrayChromaWarn))
            {
                p_root.new_node("ToleranceGrayChromaWarn", p_eval_tolerances.m_po_TolGrayChromaWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_ToleranceMeanGrayChroma))
            {
                p_root.new_node("ToleranceMeanGrayChroma", p_eval_tolerances.m_po_ToleranceMeanGrayChroma);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_ToleranceMeanGrayChromaWarn))
            {
                p_root.new_node("ToleranceMeanGrayChromaWarn", p_eval_tolerances.m_po_ToleranceMeanGrayChromaWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_Tol95Quantile))
            {
                p_root.new_node("Tolerance95Quantile", p_eval_tolerances.m_po_Tol95Quantile);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_Tol95QuantileWarn))
            {
                p_root.new_node("Tolerance95QuantileWarn", p_eval_tolerances.m_po_Tol95QuantileWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolMaxGray))
            {
                p_root.new_node("ToleranceGray", p_eval_tolerances.m_po_TolMaxGray);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolMaxGrayWarn))
            {
                p_root.new_node("ToleranceGrayWarn", p_eval_tolerances.m_po_TolMaxGrayWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolMeanGray))
            {
                p_root.new_node("ToleranceMeanGray", p_eval_tolerances.m_po_TolMeanGray);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolMeanGrayWarn))
            {
                p_root.new_node("ToleranceMeanGrayWarn", p_eval_tolerances.m_po_TolMeanGrayWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolSkin))
            {
                p_root.new_node("ToleranceSkin", p_eval_tolerances.m_po_TolSkin);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolSkinWarn))
            {
                p_root.new_node("ToleranceSkinWarn", p_eval_tolerances.m_po_TolSkinWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolMeanSkin))
            {
                p_root.new_node("ToleranceMeanSkin", p_eval_tolerances.m_po_TolMeanSkin);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolMeanSkinWarn))
            {
                p_root.new_node("ToleranceMeanSkinWarn", p_eval_tolerances.m_po_TolMeanSkinWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_ToleranceBlackPointDiff))
            {
                p_root.new_node("ToleranceBlackPointDiff", p_eval_tolerances.m_po_ToleranceBlackPointDiff);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_ToleranceBlackPointDiffWarn))
            {
                p_root.new_node("ToleranceBlackPointDiffWarn", p_eval_tolerances.m_po_ToleranceBlackPointDiffWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_ToleranceWhitePointDiff))
            {
                p_root.new_node("ToleranceWhitePointDiff", p_eval_tolerances.m_po_ToleranceWhitePointDiff);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_ToleranceWhitePointDiffWarn))
            {
                p_root.new_node("ToleranceWhitePointDiffWarn", p_eval_tolerances.m_po_ToleranceWhitePointDiffWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolSpot))
            {
                p_root.new_node("ToleranceSpot", p_eval_tolerances.m_po_TolSpot);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolSpotWarn))
            {
                p_root.new_node("ToleranceSpotWarn", p_eval_tolerances.m_po_TolSpotWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_ToleranceMeanOuterGamut))
            {
                p_root.new_node("ToleranceMeanOuterGamut", p_eval_tolerances.m_po_ToleranceMeanOuterGamut);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_ToleranceMeanOuterGamutWarn))
            {
                p_root.new_node("ToleranceMeanOuterGamutWarn", p_eval_tolerances.m_po_ToleranceMeanOuterGamutWarn);
            }
            // The single-patch lists are stored as one comma-joined string element each, in the
            // same form that tolerance_info_to_evaluate_tolerances produces.
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_SinglePatchTolerances))
            {
                p_root.new_node("SinglePatchTolerances", p_eval_tolerances.m_po_SinglePatchTolerances);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_SinglePatchTolerancesWarn))
            {
                p_root.new_node("SinglePatchTolerancesWarn", p_eval_tolerances.m_po_SinglePatchTolerancesWarn);
            }

            string p_xml_msg = p_xml_doc.gen_xml_text(false, false);

            return p_xml_msg;
        }

        /// <summary>
        /// Parses tolerance XML into a CToleranceInfo_cs. Returns false when parsing fails, with
        /// the parser's message, or when the root is not ObjectToleranceInfo; in both cases nothing
        /// is written. Otherwise each known child element overwrites its field and true is
        /// returned. Fields with no element keep their previous value, which is -1 when the caller
        /// ran set_to_minus_one first.
        /// </summary>
        private static bool xml_string_to_tolerance_info(string p_xml_tolerance_data, CToleranceInfo_cs p_tol_data_fl, out string p_error_msg)
        {
            Xml_doc p_xml_doc = new Xml_doc();

            if (!p_xml_doc.parse_to_xml_doc(p_xml_tolerance_data, out p_error_msg))
            {
                return false;
            }

            Xml_node p_root = p_xml_doc.root;

            // A wrong root name returns false without setting an error message of its own, so
            // p_error_msg holds only what the parser left there.
            if (p_root.name != "ObjectToleranceInfo")
            {
                return false;
            }

            for (int i = 0; i < p_root.num_nodes(); ++i)
            {
                Xml_node p_node = p_root.get_child(i);
                string p_node_value = p_node.value;

                // An element whose text is the literal "NULL" is skipped, leaving that field at
                // its earlier value instead of parsing the word.
                if (p_node_value == "NULL")
                {
                    continue;
                }

                string p_node_name = p_node.name;

                // Unknown element names, such as ProofStandardName, fall through the switch
                // without effect. The order of elements does not matter, and a repeated element
                // ends with its last value.
                switch (p_node_name)
                {
                    case "DeltaEType": { p_tol_data_fl.m_de_formula = p_node_value; break; }
                    case "MeasCondition": { p_tol_data_fl.m_meas_condition = p_node_value; break; }
                    case "ProofStandardCode": { p_tol_data_fl.m_proof_stand_code = p_node_value; break; }

                    case "ToleranceMeanSpot": { p_tol_data_fl.m_fTolMeanSpot = Basics.dds_parse_float(p_node_value); break; }
                    case "ToleranceMeanSpotWarn": { p_tol_data_fl.m_fTolMeanSpotWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "TolerancePaperSimul": { p_tol_data_fl.m_fTolPaperSimul = Basics.dds_parse_float(p_node_value); break; }
                    case "TolerancePaperSimulWarn": { p_tol_data_fl.m_fTolPaperSimulWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "TolerancePrimColor": { p_tol_data_fl.m_fTolPrimCol = Basics.dds_parse_float(p_node_value); break; }
                    case "TolerancePrimColorWarn": { p_tol_data_fl.m_fTolPrimColWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "TolerancePriaSecColor": { p_tol_data_fl.m_fTolerancePriaSecColor = Basics.dds_parse_float(p_node_value); break; }
                    case "TolerancePriaSecColorWarn": { p_tol_data_fl.m_fTolerancePriaSecColorWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "ToleranceMeanValue": { p_tol_data_fl.m_fTolAverage = Basics.dds_parse_float(p_node_value); break; }
                    case "ToleranceMeanValueWarn": { p_tol_data_fl.m_fTolAverageWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "ToleranceAbsMaximum": { p_tol_data_fl.m_fTolAbsMax = Basics.dds_parse_float(p_node_value); break; }
                    case "ToleranceAbsMaximumWarn": { p_tol_data_fl.m_fTolAbsMaxWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "ToleranceHue": { p_tol_data_fl.m_fTolHue = Basics.dds_parse_float(p_node_value); break; }
                    case "ToleranceHueWarn": { p_tol_data_fl.m_fTolHueWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "TolerancePriaSecHue": { p_tol_data_fl.m_fTolerancePriaSecHue = Basics.dds_parse_float(p_node_value); break; }
                    case "TolerancePriaSecHueWarn": { p_tol_data_fl.m_fTolerancePriaSecHueWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "TolerancePaperWhiteL": { p_tol_data_fl.m_fTolerancePaperWhiteL = Basics.dds_parse_float(p_node_value); break; }
                    case "TolerancePaperWhiteLWarn": { p_tol_data_fl.m_fTolerancePaperWhiteLWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "TolerancePaperWhiteA": { p_tol_data_fl.m_fTolerancePaperWhiteA = Basics.dds_parse_float(p_node_value); break; }
                    case "TolerancePaperWhiteAWarn": { p_tol_data_fl.m_fTolerancePaperWhiteAWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "TolerancePaperWhiteB": { p_tol_data_fl.m_fTolerancePaperWhiteB = Basics.dds_parse_float(p_node_value); break; }
                    case "TolerancePaperWhiteBWarn": { p_tol_data_fl.m_fTolerancePaperWhiteBWarn = Basics.dds_parse_float(p_node_value); break; }
                        
                    case "ToleranceGrayHue": { p_tol_data_fl.m_fTolGrayHue = Basics.dds_parse_float(p_node_value); break; }
                    case "ToleranceGrayHueWarn": { p_tol_data_fl.m_fTolGrayHueWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "ToleranceGrayChroma": { p_tol_data_fl.m_fTolGrayChroma = Basics.dds_parse_float(p_node_value); break; }
                    case "ToleranceGrayChromaWarn": { p_tol_data_fl.m_fTolGrayChromaWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "ToleranceMeanGrayChroma": { p_tol_data_fl.m_fToleranceMeanGrayChroma = Basics.dds_parse_float(p_node_value); break; }
                    case "ToleranceMeanGrayChromaWarn": { p_tol_data_fl.m_fToleranceMeanGrayChromaWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "Tolerance95Quantile": { p_tol_data_fl.m_fTol95Quantile = Basics.dds_parse_float(p_node_value); break; }
                    case "Tolerance95QuantileWarn": { p_tol_data_fl.m_fTol95QuantileWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "ToleranceGray": { p_tol_data_fl.m_fTolMaxGray = Basics.dds_parse_float(p_node_value); break; }
                    case "ToleranceGrayWarn": { p_tol_data_fl.m_fTolMaxGrayWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "ToleranceMeanGray": { p_tol_data_fl.m_fTolMeanGray = Basics.dds_parse_float(p_node_value); break; }
                    case "ToleranceMeanGrayWarn": { p_tol_data_fl.m_fTolMeanGrayWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "ToleranceSkin": { p_tol_data_fl.m_fTolSkin = Basics.dds_parse_float(p_node_value); break; }
                    case "ToleranceSkinWarn": { p_tol_data_fl.m_fTolSkinWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "ToleranceMeanSkin": { p_tol_data_fl.m_fTolMeanSkin = Basics.dds_parse_float(p_node_value); break; }
                    case "ToleranceMeanSkinWarn": { p_tol_data_fl.m_fTolMeanSkinWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "ToleranceBlackPointDiff": { p_tol_data_fl.m_fToleranceBlackPointDiff = Basics.dds_parse_float(p_node_value); break; }
                    case "ToleranceBlackPointDiffWarn": { p_tol_data_fl.m_fToleranceBlackPointDiffWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "ToleranceWhitePointDiff": { p_tol_data_fl.m_fToleranceWhitePointDiff = Basics.dds_parse_float(p_node_value); break; }
                    case "ToleranceWhitePointDiffWarn": { p_tol_data_fl.m_fToleranceWhitePointDiffWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "ToleranceSpot": { p_tol_data_fl.m_fTolSpot = Basics.dds_parse_float(p_node_value); break; }
                    case "ToleranceSpotWarn": { p_tol_data_fl.m_fTolSpotWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "ToleranceMeanOuterGamut": { p_tol_data_fl.m_fToleranceMeanOuterGamut = Basics.dds_parse_float(p_node_value); break; }
                    case "ToleranceMeanOuterGamutWarn": { p_tol_data_fl.m_fToleranceMeanOuterGamutWarn = Basics.dds_parse_float(p_node_value); break; }

                    case "SinglePatchTolerances":
                        {
                            // String.Split always returns at least one element, so the p_count
                            // check is always satisfied. "1.5,2,3" yields three floats, and an
                            // empty value still yields a one-element array parsed from "".
                            string[] p_tollist = p_node_value.Split(',');
                            int p_count = p_tollist.Length;
                            if (p_count > 0)
                            {
                                p_tol_data_fl.m_fSinglePatchTolerances = new float[p_count];
                                for (int j = 0; j < p_count; ++j)
                                {
                                    p_tol_data_fl.m_fSinglePatchTolerances[j] = Basics.dds_parse_float(p_tollist[j]);
                                }
                            }
                            break;
                        }

                    case "SinglePatchTolerancesWarn":
                        {
                            string[] p_tollist = p_node_value.Split(',');
                            int p_count = p_tollist.Length;
                            if (p_count > 0)
                            {
                                p_tol_data_fl.m_fSinglePatchTolerancesWarn = new float[p_count];
                                for (int j = 0; j < p_count; ++j)
                                {
                                    p_tol_data_fl.m_fSinglePatchTolerancesWarn[j] = Basics.dds_parse_float(p_tollist[j]);
                                }
                            }
                            break;
                        }
                }
            }

            return true;
        }

        /// <summary>
        /// Builds a fragment of SQL column assignments for a print object from the string
        /// tolerances. Every piece starts with ", ", so the caller must place the result after an
        /// assignment of its own. Text values go through Quote, and numeric values through
        /// sql_number, which turns non-numbers into NULL. For example, m_po_TolHue "2.5" gives ",
        /// ToleranceHue = 2.5", while "abc" gives ", ToleranceHue = NULL".
        /// </summary>
        public static string eval_tolerances_to_sql_string(Evaluate_tolerances p_eval_tolerances)
        {
            string query = "";

            // The full tolerance set is also stored as XML, which print_object_to_tolerance_data
            // prefers over the individual columns on the next read. The XML carries the values
            // that have no column here: the measurement condition, the black-point and white-point
            // differences, and the single-patch lists.
            string p_xml_msg = eval_tolerances_to_xml_string(p_eval_tolerances);
            query += ", XmlToleranceData = '" + Lynx_odbc_intf_base.Quote(p_xml_msg) + "'";

            // DeltaEType is always assigned, even when empty. The other text columns are added
            // only when they have content, so empty fields leave the stored column unchanged.
            query += ", DeltaEType = '" + Lynx_odbc_intf_base.Quote(p_eval_tolerances.m_po_DeltaEType) + "'";
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_ProofStandName))
            {
                query += ", ProofStandardName = '" + Lynx_odbc_intf_base.Quote(p_eval_tolerances.m_po_ProofStandName) + "'";
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_ProofStandCode))
            {
                query += ", ProofStandardCode = '" + Lynx_odbc_intf_base.Quote(p_eval_tolerances.m_po_ProofStandCode) + "'";
            }

            // Numeric columns follow the same rule: an empty string adds no assignment, a number
            // is pasted as text, and anything else stores NULL.
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolMeanSpot))
            {
                query += ", ToleranceMeanSpot = " + sql_number(p_eval_tolerances.m_po_TolMeanSpot);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolMeanSpotWarn))
            {
                query += ", ToleranceMeanSpotWarn = " + sql_number(p_eval_tolerances.m_po_TolMeanSpotWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolPaperSimul))
            {
                query += ", TolerancePaperSimul = " + sql_number(p_eval_tolerances.m_po_TolPaperSimul);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolPaperSimulWarn))
            {
                query += ", TolerancePaperSimulWarn = " + sql_number(p_eval_tolerances.m_po_TolPaperSimulWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolPrimCol))
            {
                query += ", TolerancePrimColor = " + sql_number(p_eval_tolerances.m_po_TolPrimCol);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolPrimColWarn))
            {
                query += ", TolerancePrimColorWarn = " + sql_number(p_eval_tolerances.m_po_TolPrimColWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePriaSecColor))
            {
                query += ", TolerancePriaSecColor = " + sql_number(p_eval_tolerances.m_po_TolerancePriaSecColor);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePriaSecColorWarn))
            {
                query += ", TolerancePriaSecColorWarn = " + sql_number(p_eval_tolerances.m_po_TolerancePriaSecColorWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolAverage))
            {
                query += ", ToleranceMeanValue = " + sql_number(p_eval_tolerances.m_po_TolAverage);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolAverageWarn))
            {
                query += ", ToleranceMeanValueWarn = " + sql_number(p_eval_tolerances.m_po_TolAverageWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolAbsMax))
            {
                query += ", ToleranceAbsMaximum = " + sql_number(p_eval_tolerances.m_po_TolAbsMax);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolAbsMaxWarn))
            {
                query += ", ToleranceAbsMaximumWarn = " + sql_number(p_eval_tolerances.m_po_TolAbsMaxWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolHue))
            {
                query += ", ToleranceHue = " + sql_number(p_eval_tolerances.m_po_TolHue);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolHueWarn))
            {
                query += ", ToleranceHueWarn = " + sql_number(p_eval_tolerances.m_po_TolHueWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePriaSecHue))
            {
                query += ", TolerancePriaSecHue = " + sql_number(p_eval_tolerances.m_po_TolerancePriaSecHue);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePriaSecHueWarn))
            {
                query += ", TolerancePriaSecHueWarn = " + sql_number(p_eval_tolerances.m_po_TolerancePriaSecHueWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePaperWhiteL))
            {
                query += ", TolerancePaperWhiteL = " + sql_number(p_eval_tolerances.m_po_TolerancePaperWhiteL);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePaperWhiteLWarn))
            {
                query += ", TolerancePaperWhiteLWarn = " + sql_number(p_eval_tolerances.m_po_TolerancePaperWhiteLWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePaperWhiteA))
            {
                query += ", TolerancePaperWhiteA = " + sql_number(p_eval_tolerances.m_po_TolerancePaperWhiteA);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePaperWhiteAWarn))
            {
                query += ", TolerancePaperWhiteAWarn = " + sql_number(p_eval_tolerances.m_po_TolerancePaperWhiteAWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePaperWhiteB))
            {
                query += ", TolerancePaperWhiteB = " + sql_number(p_eval_tolerances.m_po_TolerancePaperWhiteB);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolerancePaperWhiteBWarn))
            {
                query += ", TolerancePaperWhiteBWarn = " + sql_number(p_eval_tolerances.m_po_TolerancePaperWhiteBWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolGrayHue))
            {
                query += ", ToleranceGrayHue = " + sql_number(p_eval_tolerances.m_po_TolGrayHue);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolGrayHueWarn))
            {
                query += ", ToleranceGrayHueWarn = " + sql_number(p_eval_tolerances.m_po_TolGrayHueWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolGrayChroma))
            {
                query += ", ToleranceGrayChroma = " + sql_number(p_eval_tolerances.m_po_TolGrayChroma);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolGrayChromaWarn))
            {
                query += ", ToleranceGrayChromaWarn = " + sql_number(p_eval_tolerances.m_po_TolGrayChromaWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_ToleranceMeanGrayChroma))
            {
                query += ", ToleranceMeanGrayChroma = " + sql_number(p_eval_tolerances.m_po_ToleranceMeanGrayChroma);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_ToleranceMeanGrayChromaWarn))
            {
                query += ", ToleranceMeanGrayChromaWarn = " + sql_number(p_eval_tolerances.m_po_ToleranceMeanGrayChromaWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_Tol95Quantile))
            {
                query += ", Tolerance95Quantile = " + sql_number(p_eval_tolerances.m_po_Tol95Quantile);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_Tol95QuantileWarn))
            {
                query += ", Tolerance95QuantileWarn = " + sql_number(p_eval_tolerances.m_po_Tol95QuantileWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolMaxGray))
            {
                query += ", ToleranceGray = " + sql_number(p_eval_tolerances.m_po_TolMaxGray);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolMaxGrayWarn))
            {
                query += ", ToleranceGrayWarn = " + sql_number(p_eval_tolerances.m_po_TolMaxGrayWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolMeanGray))
            {
                query += ", ToleranceMeanGray = " + sql_number(p_eval_tolerances.m_po_TolMeanGray);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolMeanGrayWarn))
            {
                query += ", ToleranceMeanGrayWarn = " + sql_number(p_eval_tolerances.m_po_TolMeanGrayWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolSkin))
            {
                query += ", ToleranceSkin = " + sql_number(p_eval_tolerances.m_po_TolSkin);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolSkinWarn))
            {
                query += ", ToleranceSkinWarn = " + sql_number(p_eval_tolerances.m_po_TolSkinWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolMeanSkin))
            {
                query += ", ToleranceMeanSkin = " + sql_number(p_eval_tolerances.m_po_TolMeanSkin);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolMeanSkinWarn))
            {
                query += ", ToleranceMeanSkinWarn = " + sql_number(p_eval_tolerances.m_po_TolMeanSkinWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolSpot))
            {
                query += ", ToleranceSpot = " + sql_number(p_eval_tolerances.m_po_TolSpot);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TolSpotWarn))
            {
                query += ", ToleranceSpotWarn = " + sql_number(p_eval_tolerances.m_po_TolSpotWarn);
            }

            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_ToleranceMeanOuterGamut))
            {
                query += ", ToleranceMeanOuterGamut = " + sql_number(p_eval_tolerances.m_po_ToleranceMeanOuterGamut);
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_ToleranceMeanOuterGamutWarn))
            {
                query += ", ToleranceMeanOuterGamutWarn = " + sql_number(p_eval_tolerances.m_po_ToleranceMeanOuterGamutWarn);
            }

            // The reference and target identifiers are written as quoted text, and only when set.
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_RefValueFilename))
            {
                query += ", RefValueIdent = '" + Lynx_odbc_intf_base.Quote(p_eval_tolerances.m_po_RefValueFilename) + "'";
            }
            if (!string.IsNullOrEmpty(p_eval_tolerances.m_po_TargetValueFilename))
            {
                query += ", TargetValueIdent = '" + Lynx_odbc_intf_base.Quote(p_eval_tolerances.m_po_TargetValueFilename) + "'";
            }

            return query;
        }

        #endregion

        #endregion

        #region private static methods - ci - create print values/ reference list

        /// <summary>
        /// Loads one print object's reference table into p_cref and its target values into p_cval,
        /// both sized per patch. The object is chosen by realm id when positive, otherwise by
        /// print-target id; only the first row (ordered by History) is used. Returns 0 and hands
        /// the connection back when the first query fails or finds nothing; otherwise returns the
        /// result of the patch query.
        /// </summary>
        public static int get_print_object_info(string p_target_name, int p_realm_id, int p_printtarget_id, int p_job_id, S_cval_cs p_cval, S_cref_cs p_cref)
        {
            int p_result = 1;

            // get a db connection
            string p_error_msg;
            OdbcConnection conn = Odbc_intf.get_persistent_connection(g_conn_string, out p_error_msg);
            if (null == conn)
            {
                return 0;
            }

            string query = "SELECT ID, PatchFieldsPerLine, RefValueIdent, TargetValueIdent,"
                + "InkNameCh0, InkNameCh1, InkNameCh2, InkNameCh3, InkNameCh4, InkNameCh5, InkNameCh6, InkNameCh7,"
                + " InkSubstCh0, InkSubstCh1, InkSubstCh2, InkSubstCh3, InkSubstCh4, InkSubstCh5, InkSubstCh6, InkSubstCh7,"
                + " NumChannels "
                + "FROM TCPPrintObject ";

            if (0 < p_realm_id)
            {
                query += "WHERE RealmID = " + p_realm_id + " ORDER BY History";
            }
            else
            {
                query += "WHERE ID = " + p_printtarget_id + " ORDER BY History";
            }

            int p_print_obj_id = 0;
            int p_row_length = 0;
            // Four channels is the default, but it is overwritten by NumChannels whenever a row is
            // found.
            int p_num_channels = 4;
            string p_ref_table_name = null;
            string p_target_val_ident = null;

            string[] p_ink_names = new string[8];
            string[] p_subst_ink_names = new string[8];

            using (OdbcDataReader p_ref_db_data = Odbc_intf.db_query_ex(conn, query, ref p_error_msg))
            {
                if (!string.IsNullOrEmpty(p_error_msg))
                {
                    p_result = 0;
                }
                else
                {
                    // Every column is cast directly to string or int, so the row is expected to
                    // have no DBNull in these columns.
                    if (p_ref_db_data.Read())
                    {
                        p_ref_table_name = (string)p_ref_db_data["RefValueIdent"];
                        p_target_val_ident = (string)p_ref_db_data["TargetValueIdent"];
                        p_print_obj_id = (int)p_ref_db_data["ID"];
                        p_row_length = (int)p_ref_db_data["PatchFieldsPerLine"];
                        p_num_channels = (int)p_ref_db_data["NumChannels"];
                        p_ink_names[0] = (string)p_ref_db_data["InkNameCh0"];
                        p_ink_names[1] = (string)p_ref_db_data["InkNameCh1"];
                        p_ink_names[2] = (string)p_ref_db_data["InkNameCh2"];
                        p_ink_names[3] = (string)p_ref_db_data["InkNameCh3"];
                        p_ink_names[4] = (string)p_ref_db_data["InkNameCh4"];
                        p_ink_names[5] = (string)p_ref_db_data["InkNameCh5"];
                        p_ink_names[6] = (string)p_ref_db_data["InkNameCh6"];
                        p_ink_names[7] = (string)p_ref_db_data["InkNameCh7"];
                        p_subst_ink_names[0] = (string)p_ref_db_data["InkSubstCh0"];
                        p_subst_ink_names[1] = (string)p_ref_db_data["InkSubstCh1"];
                        p_subst_ink_names[2] = (string)p_ref_db_data["InkSubstCh2"];
                        p_subst_ink_names[3] = (string)p_ref_db_data["InkSubstCh3"];
                        p_subst_ink_names[4] = (string)p_ref_db_data["InkSubstCh4"];
                        p_subst_ink_names[5] = (string)p_ref_db_data["InkSubstCh5"];
                        p_subst_ink_names[6] = (string)p_ref_db_data["InkSubstCh6"];
                        p_subst_ink_names[7] = (string)p_ref_db_data["InkSubstCh7"];
                    }
                    else
                    {
                        p_result = 0;
                    }
                }
            }

            if (p_result == 0)
            {
                Odbc_intf.return_persistent_connection(conn);
                return 0;
            }

            // Only objects with more than four channels change p_cref's channel count and set
            // colorspace to 2. For four channels or fewer, p_cref keeps the settings it arrived
            // with.
            if (p_num_channels > 4)
            {
                p_cref.set_num_channels(p_num_channels);
                p_cref.colorspace = 2;
            }

            // All eight ink names are copied whatever the channel count. p_cref.nclr_names must
            // therefore hold at least eight entries.
            p_cref.nclr_names[0] = p_ink_names[0];
            p_cref.nclr_names[1] = p_ink_names[1];
            p_cref.nclr_names[2] = p_ink_names[2];
            p_cref.nclr_names[3] = p_ink_names[3];
            p_cref.nclr_names[4] = p_ink_names[4];
            p_cref.nclr_names[5] = p_ink_names[5];
            p_cref.nclr_names[6] = p_ink_names[6];
            p_cref.nclr_names[7] = p_ink_names[7];

            string p_vals;
            // Runs over at least the first four channels, or all of them when there are more. Each
            // substitution string is split into up to four tokens filling c, m, y and k in that
            // order. The first character of each token is dropped before the rest is parsed as a
            // number, and a missing token leaves that component unchanged.
            for (int j = 0; j < Math.Max(4, p_num_channels); ++j)
            {
                p_vals = p_subst_ink_names[j];

                string p_help;
                if (Basics.dds_parse_token(p_vals, out p_help, ref p_vals, 0))
                {
                    p_cref.nclr_subst[j].c = Basics.dds_parse_float(p_help.Substring(1));
                }
                if (Basics.dds_parse_token(p_vals, out p_help, ref p_vals, 0))
                {
                    p_cref.nclr_subst[j].m = Basics.dds_parse_float(p_help.Substring(1));
                }
                if (Basics.dds_parse_token(p_vals, out p_help, ref p_vals, 0))
                {
                    p_cref.nclr_subst[j].y = Basics.dds_parse_float(p_help.Substring(1));
                }
                if (Basics.dds_parse_token(p_vals, out p_help, ref p_vals, 0))
                {
                    p_cref.nclr_subst[j].k = Basics.dds_parse_float(p_help.Substring(1));
                }
            }

            // Only patches whose target usage is LAB or DISPLAYRGB are read. With a non-zero job
            // id, rows for job 0 and rows for that job are both kept; a job id of 0 adds no job
            // filter.
            string p_tmp = " WHERE CPPrintObject_ID = " + p_print_obj_id.ToString()
                + "   AND (TargetChanUsage = 'LAB'"
                + "        OR TargetChanUsage = 'DISPLAYRGB')";

            if (0 != p_job_id)
            {
                p_tmp += " AND Job_ID IN (0, " + p_job_id.ToString() + ")";
            }

            // Reference channels are aliased C..X and target channels L, A, B. For DISPLAYRGB rows
            // the L, A, B columns actually hold r, g, b, as split out below.
            query = "SELECT RefChan0 as C_value, RefChan1 as M_value, RefChan2 as Y_value, RefChan3 as K_value,"
                    + " RefChan4 as O_value, RefChan5 as G_value, RefChan6 as V_value, RefChan7 as X_value,IsSpot,"
                    + " TargetChan0 as L_value, TargetChan1 as A_value, TargetChan2 as B_value,"
                    + " Name as fieldname, TargetChanUsage "
                    + "FROM TCPMeasurePatchField"
                    + p_tmp
                    + " ORDER BY ID";

            int p_val_index = 0;
            int p_patch_count = 0;

            using (OdbcDataReader p_val_db_data = Odbc_intf.db_query_ex(conn, query, ref p_error_msg))
            {
                if (!string.IsNullOrEmpty(p_error_msg))
                {
                    p_result = 0;
                }
                else
                {
                    // Both arrays are sized from the same count and filled at the same index, so
                    // s_cieref[i] and s_cieval[i] always describe the same patch row, in ID order.
                    p_patch_count = p_val_db_data.RecordsAffected;
                    p_cval.s_cieval = new S_cieval_cs[p_patch_count];
                    p_cref.s_cieref = new S_cieref_cs[p_patch_count];

                    while (p_val_db_data.Read())
                    {
                        var fieldname = (string)p_val_db_data["fieldname"];
                        p_cref.s_cieref[p_val_index] = new S_cieref_cs();
                        p_cref.s_cieref[p_val_index].c_fieldname = fieldname;

                        // The first four reference channels are always read. Channels five to
                        // eight are read only when the object has that many channels, and
                        // otherwise keep the defaults of r_ref.
                        p_cref.s_cieref[p_val_index].r_ref[0] = get_float(p_val_db_data, "C_value");
                        p_cref.s_cieref[p_val_index].r_ref[1] = get_float(p_val_db_data, "M_value");
                        p_cref.s_cieref[p_val_index].r_ref[2] = get_float(p_val_db_data, "Y_value");
                        p_cref.s_cieref[p_val_index].r_ref[3] = get_float(p_val_db_data, "K_value");

                        if (p_num_channels > 4)
                        {
                            p_cref.s_cieref[p_val_index].r_ref[4] = get_float(p_val_db_data, "O_value");
                        }
                        if (p_num_channels > 5)
                        {
                            p_cref.s_cieref[p_val_index].r_ref[5] = get_float(p_val_db_data, "G_value");
                        }
                        if (p_num_channels > 6)
                        {
                            p_cref.s_cieref[p_val_index].r_ref[6] = get_float(p_val_db_data, "V_value");
                        }
                        if (p_num_channels > 7)
                        {
                            p_cref.s_cieref[p_val_index].r_ref[7] = get_float(p_val_db_data, "X_value");
                        }

                        // IsSpot is unboxed as a 16-bit integer. Only the value 1 marks the patch
                        // as a spot by giving it the field name as spot_name.
                        var is_spot = (Int16)p_val_db_data["IsSpot"];
                        if (is_spot == 1)
                        {
                            p_cref.s_cieref[p_val_index].spot_name = fieldname;
                        }

                        p_cval.s_cieval[p_val_index] = new S_cieval_cs();
                        p_cval.s_cieval[p_val_index].c_fieldname = fieldname;
                        string usage = (string)p_val_db_data["TargetChanUsage"];

                        // lab
                        if (usage.Equals("lab", StringComparison.OrdinalIgnoreCase))
                        {
                            // A LAB row fills r_lab and sets target_display_rgb.r to -1, marking
                            // the RGB target as absent.
                            p_cval.s_cieval[p_val_index].r_lab.l = get_float(p_val_db_data, "L_value");
                            p_cval.s_cieval[p_val_index].r_lab.a = get_float(p_val_db_data, "A_value");
                            p_cval.s_cieval[p_val_index].r_lab.b = get_float(p_val_db_data, "B_value");

                            p_cval.s_cieval[p_val_index].target_display_rgb.r = -1;
                            p_cval.s_cieval[p_val_index].target_display_rgb.g = 0;
                            p_cval.s_cieval[p_val_index].target_display_rgb.b = 0;
                        }
                        // rgb
                        else
                        {
                            // A non-LAB row (DISPLAYRGB, given the query filter) sets r_lab.l to
                            // -1 to mark Lab as absent and stores the three target columns as
                            // display RGB.
                            p_cval.s_cieval[p_val_index].r_lab.l = -1;
                            p_cval.s_cieval[p_val_index].r_lab.a = 0;
                            p_cval.s_cieval[p_val_index].r_lab.b = 0;

                            float l = get_float(p_val_db_data, "L_value");
                            float a = get_float(p_val_db_data, "A_value");
                            float b = get_float(p_val_db_data, "B_value");

                            p_cval.s_cieval[p_val_index].target_display_rgb.r = l;
                            p_cval.s_cieval[p_val_index].target_display_rgb.g = a;
                            p_cval.s_cieval[p_val_index].target_display_rgb.b = b;
                        }

                        p_val_index++;
                    }
                }
            }

            // Row length comes from PatchFieldsPerLine when it is positive. Otherwise it is
            // derived from the name: names containing "v3", "2013", "ISO15311" or "CSA imagePRESS
            // 2016" give patches/3, and all others give patches/2. For example, 100 patches give
            // 33 or 50 (integer division). An empty name, as passed by
            // get_meas_ref_target_and_tol_values, matches none of these and takes patches/2.
            if (p_row_length > 0)
            {
                p_cref.lo_lgorowlength = p_row_length;
            }
            else if ((p_target_name.IndexOf("v3") >= 0)
                     || (p_target_name.IndexOf("2013") >= 0)
                     || (p_target_name.IndexOf("ISO15311") >= 0)
                     || (p_target_name.IndexOf("CSA imagePRESS 2016") >= 0))
            {
                p_cref.lo_lgorowlength = p_cref.s_cieref.Length / 3;
            }
            else
            {
                p_cref.lo_lgorowlength = p_cref.s_cieref.Length / 2;
            }

            // Target values share the reference row length, so both tables are laid out the same
            // way.
            p_cval.lo_lgorowlength = p_cref.lo_lgorowlength;

            // The reference table is named after RefValueIdent and the target values after
            // TargetValueIdent.
            p_cref.c_table_name = p_ref_table_name;
            p_cval.c_table_name = p_target_val_ident;

            Odbc_intf.return_persistent_connection(conn);
            return p_result;
        }

        /// <summary>
        /// Returns a measurement's PatchFieldsPerLine, or 0 when the id is not positive, no
        /// connection is available, the query fails, no row exists, or the column is DBNull.
        /// </summary>
        public static int get_measurement_rowlength(int p_meas_id)
        {
            if (p_meas_id <= 0)
            {
                return 0;
            }

            // get a db connection
            string p_error_msg;
            OdbcConnection p_db_lynx_conn = Odbc_intf.get_persistent_connection(g_conn_string, out p_error_msg);
            if (null == p_db_lynx_conn)
            {
                return 0;
            }

            string query = "SELECT PatchFieldsPerLine"
                + " FROM TCPMeasurement"
                + " WHERE ID = " + p_meas_id.ToString();

            int p_result = 0;

            using (OdbcDataReader p_db_data = Odbc_intf.db_query_ex(p_db_lynx_conn, query, ref p_error_msg))
            {
                if (!string.IsNullOrEmpty(p_error_msg))
                {
                    p_result = 0;
                }
                else if (p_db_data.Read())
                {
                    p_result = get_int(p_db_data, "PatchFieldsPerLine");
                }
            }

            Odbc_intf.return_persistent_connection(p_db_lynx_conn);
            return p_result;
        }

        #endregion

        /// <summary>
        /// Gathers everything needed to evaluate one measurement: measured values, the print target
        /// it was measured on, that target's reference and target tables, and its tolerances. The
        /// spot tolerance may then be replaced from the measured rows. Steps that fail midway leave
        /// later outputs unset. Only an empty p_error_msg on entry lets the method proceed past the
        /// first check.
        /// </summary>
        public static void get_meas_ref_target_and_tol_values(int p_meas_id,
                                                              int p_job_id,
                                                              S_cval_cs p_ps_cval_meas_cs,
                                                              ref Evaluate_tolerances p_target_tolerances,
                                                              S_cval_cs p_ps_cval_target_cs,
                                                              S_cref_cs p_ps_cref_target_cs,
                                                              List<float> p_density_values_cs,
                                                              ref int p_substrate_relative,
                                                              out List<Evaluate_cert_results> p_array_cert_res,
                                                              ref string p_orig_tar_wp,
                                                              ref string p_orig_meas_wp,
                                                              ref string p_error_msg)
        {
            // A single id serves as the list that get_evaluate_cert_values expects.
            var p_meas_id_list = p_meas_id.ToString(CultureInfo.InvariantCulture);

            // get measured values
            var p_cert_res = new List<Evaluate_cert_results>();
            // The return value is ignored; failure is detected through p_error_msg further below.
            // The results list is handed out even when the lookup failed, possibly partly filled.
            get_evaluate_cert_values(p_meas_id_list, p_cert_res, p_ps_cval_meas_cs, p_density_values_cs, ref p_error_msg);

            p_array_cert_res = p_cert_res;
            // The row length is fetched before the error check, so it is set even when loading the
            // measured values failed.
            p_ps_cval_meas_cs.lo_lgorowlength = get_measurement_rowlength(p_meas_id);

            // Any message here stops the method, including one the caller passed in, so callers
            // should pass null or "".
            if (!string.IsNullOrEmpty(p_error_msg))
            {
                return;
            }

            // get the target wp cs ...
            int measured_on_printtarget_id = get_print_target_ID(p_meas_id, ref p_substrate_relative, ref p_orig_tar_wp, ref p_orig_meas_wp);
            // A 0 id covers both "no such measurement" and any lookup error in
            // get_print_target_ID.
            if (measured_on_printtarget_id <= 0)
            {
                p_error_msg = "Print target not found. Measurement ID = " + p_meas_id.ToString(CultureInfo.InvariantCulture);
                return;
            }

            // get Target and target cs
            get_print_object_info("", 0, measured_on_printtarget_id, p_job_id, p_ps_cval_target_cs, p_ps_cref_target_cs);

            // The result of get_print_object_info above is not checked. The tolerance lookup runs
            // on the same print-target id regardless.
            var p_all_target_tolerances = new List<Evaluate_tolerances>();
            string p_printtarget_ids = measured_on_printtarget_id.ToString(CultureInfo.InvariantCulture);
            string realm_id = "";
            // The tolerance lookup may set p_error_msg, but the method carries on and still fills
            // p_target_tolerances.
            get_evaluate_tolerance_values(realm_id, p_printtarget_ids, p_all_target_tolerances, ref p_error_msg);

            // Only one id is passed, so the first entry is taken. With no entry, an empty
            // Evaluate_tolerances replaces the caller's object.
            if (p_all_target_tolerances.Count >= 1)
            {
                p_target_tolerances = p_all_target_tolerances[0];
            }
            else
            {
                p_target_tolerances = new Evaluate_tolerances();
            }

            // For the two ISO validation-print codes, the print object's own spot tolerances are
            // kept. For any other code, the first spot patch whose measured TolSpotOK is greater
            // than 0 supplies TolSpot and TolSpotWarn. A stored 0 or DBNull reads as "0" and is
            // passed over. Measured result i is paired with reference patch i by position, so both
            // must follow the same patch order.
            if ((p_target_tolerances.m_po_ProofStandCode != "iso_validation_print_2021")
                && (p_target_tolerances.m_po_ProofStandCode != "iso_validation_print_2021_tc")
            )
            {
                // spot tolerance used for substrate only
                int num_res = p_cert_res.Count;
                for (int i = 0; i < num_res; ++i)
                {
                    S_cieref_cs cieref = p_ps_cref_target_cs.s_cieref[i];
                    if (cieref.is_spot())
                    {
                        float tolspot = Basics.dds_parse_float(p_cert_res[i].m_TolSpotOK);
                        if (tolspot > 0)
                        {
                            // found substrate
                            p_target_tolerances.m_po_TolSpot = p_cert_res[i].m_TolSpotOK;
                            p_target_tolerances.m_po_TolSpotWarn = p_cert_res[i].m_TolSpotWarn;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives every global print object without a realm a global realm of kind Name. It reuses
        /// an existing realm that matches the object's name and proof supplier, or inserts a new
        /// one, then stores that realm's id on the print object. Stops at the first database error
        /// and returns false with the message; returns true with a null message otherwise.
        /// </summary>
        public static bool update_cp_print_objects_realm(ref string p_error_msg)
        {
            string p_db_error;

            // The error text from find_list is reused by the loop. If the list comes back empty,
            // that text alone decides the result checked after the loop.
            foreach (NDLG_CPPrintObject p_print_object in g_db_context.CPPrintObjects.find_list("WHERE IsGlobal AND ISNULL(RealmID)", out p_db_error))
            {
                var p_power_user_pso = g_db_context.CPPrintObjectRealms.find_single("WHERE Kind = 'Name' AND Name = '" + Lynx_odbc_intf_base.Quote(p_print_object.m_Name) + "' AND IsGlobal AND ProofSupplierName = '" + Lynx_odbc_intf_base.Quote(p_print_object.m_ProofSupplierName) + "'", out p_db_error);
                // A new realm is inserted only when the lookup returned nothing without an error.
                // A failed lookup skips both the insert and the update.
                if (null == p_power_user_pso && string.IsNullOrEmpty(p_db_error))
                {
                    p_power_user_pso = new NDLG_CPPrintObjectRealm();
                    p_power_user_pso.m_Kind = Db_kind.k_Name;
                    p_power_user_pso.m_Name = p_print_object.m_Name;
                    p_power_user_pso.m_ProofSupplierName = p_print_object.m_ProofSupplierName;
                    p_power_user_pso.m_IsGlobal = true;
                    g_db_context.CPPrintObjectRealms.insert_record(p_power_user_pso, out p_db_error);
                }

                // The print object is updated only when a realm is at hand and no error has
                // occurred so far, so a failed insert leaves the object unchanged.
                if (null != p_power_user_pso && string.IsNullOrEmpty(p_db_error))
                {
                    p_print_object.m_RealmID = p_power_user_pso.m_ID;
                    g_db_context.CPPrintObjects.update_record(p_print_object, out p_db_error);
                }

                // Ends the loop at the first error. Objects not yet processed keep their null
                // RealmID until the next call.
                if (!string.IsNullOrEmpty(p_db_error))
                {
                    break;
                }
            }
            if (!string.IsNullOrEmpty(p_db_error))
            {
                p_error_msg = p_db_error;
                return false;
            }

            p_error_msg = null;
            return true;
        }

        /// <summary>
        /// Builds a comma-separated list of the realm ids assigned to a user group through sets
        /// without a rule parameter, for example "4,9". Returns null when the group id is not
        /// positive, when no sets match, or when the lookup fails; in the last case p_error_msg is
        /// set.
        /// </summary>
        private static string get_realm_id_list(int p_group_id, out string p_error_msg)
        {
            p_error_msg = null;
            string p_realm_id_list = null;

            if (p_group_id > 0)
            {
                string search_string = "WHERE ISNULL(RuleParameter) AND UserGroupID=" + p_group_id.ToString();

                var list_1 = g_db_context.UserGroupPrintObjectSets.find_list(search_string, out p_error_msg);
                if (string.IsNullOrEmpty(p_error_msg))
                {
                    foreach (NDLG_UserGroupPrintObjectSet p_uguso in list_1)
                    {
                        // The separator is added only once the list is non-empty, so the result
                        // never starts with a comma. The first id is appended to null, which
                        // concatenates like "".
                        if (!string.IsNullOrEmpty(p_realm_id_list))
                        {
                            p_realm_id_list += ",";
                        }

                        p_realm_id_list += p_uguso.m_PORealmID.ToString();
                    }
                }
            }
            return p_realm_id_list;
        }

        /// <summary>
        /// Finds the id of the current (History 0) print object with the given name that is either
        /// global or in one of the group's realms. Returns 0 for a non-positive group, an empty
        /// name, a realm lookup error, or no match. With several matches, the first one returned by
        /// find_list wins.
        /// </summary>
        public static int get_print_objekt_id(int p_group_id, string p_target_name)
        {
            if (!(p_group_id > 0 && p_target_name.Length > 0))
            {
                return 0;
            }

            string p_error_msg;
            string p_realm_id_list = get_realm_id_list(p_group_id, out p_error_msg);
            if (!string.IsNullOrEmpty(p_error_msg))
            {
                return 0;
            }

            string sql_select_tt;
            // Without any group realms, only global objects qualify.
            if (!string.IsNullOrEmpty(p_realm_id_list))
            {
                sql_select_tt = "WHERE Name='" + Lynx_odbc_intf_base.Quote(p_target_name) + "' AND History = 0 AND (IsGlobal = 1 OR RealmID IN (" + p_realm_id_list + "))";
            }
            else
            {
                sql_select_tt = "WHERE Name='" + Lynx_odbc_intf_base.Quote(p_target_name) + "' AND History = 0 AND IsGlobal = 1";
            }

            var list = g_db_context.CPPrintObjects.find_list(sql_select_tt, out p_error_msg);
            if (list.Count > 0)
            {
                return list[0].m_ID;
            }

            return 0;
        }

        /// <summary>
        /// Lists the current print targets visible to a group: global objects plus those in the
        /// group's realms, ordered by name. The result holds parallel arrays of names, realm ids,
        /// owner tags and measurement conditions. On an error, the message is in m_error_msg and
        /// the arrays are left unset.
        /// </summary>
        public static Print_target_list get_print_targets_cp(int p_user_id, int p_group_id)
        {
            var p_ret_list = new Print_target_list();

            var p_realm_id_list = get_realm_id_list(p_group_id, out p_ret_list.m_error_msg);
            if (!string.IsNullOrEmpty(p_ret_list.m_error_msg))
            {
                return p_ret_list;
            }

            string sql_select_tt;

            if (!string.IsNullOrEmpty(p_realm_id_list))
            {
                sql_select_tt = "WHERE History = 0 AND (IsGlobal = 1 OR RealmID IN (" + p_realm_id_list + ")) ORDER BY Name";
            }
            else
            {
                sql_select_tt = "WHERE History = 0 AND IsGlobal = 1 ORDER BY Name";
            }

            var list = g_db_context.CPPrintObjects.find_list(sql_select_tt, out p_ret_list.m_error_msg);

            if (!string.IsNullOrEmpty(p_ret_list.m_error_msg))
            {
                return p_ret_list;
            }

            var p_list_tt_names = new List<string>();
            var p_list_tt_ids = new List<int>();

            var p_list_global_tt_owner = new List<string>();
            var p_list_meas_cond = new List<string>();

            foreach (var p_print_object in list)
            {

                // Objects without a realm are left out of the result. All four lists grow
                // together, so index i in each array refers to the same print object.
                if (p_print_object.m_RealmID != null)
                {
                    var p_cur_tol_info = new CToleranceInfo_cs();
                    // The tolerance data is built only to read the measurement condition. That
                    // value comes from tolerance XML alone, so objects without it report null.
                    print_object_to_tolerance_data(p_print_object, p_cur_tol_info);

                    p_list_tt_names.Add(p_print_object.m_Name);
                    // The id reported is the object's realm id, not its own print-object id.
                    p_list_tt_ids.Add((int)p_print_object.m_RealmID);

                    // Global objects are tagged "global" and all others get an empty string.
                    if (p_print_object.m_IsGlobal)
                        p_list_global_tt_owner.Add("global");
                    else
                        p_list_global_tt_owner.Add("");

                    p_list_meas_cond.Add(p_cur_tol_info.m_meas_condition);
                }
            }

            p_ret_list.m_print_target_name = p_list_tt_names.ToArray();
            p_ret_list.m_target_ids = p_list_tt_ids.ToArray();
            p_ret_list.m_target_object_owner = p_list_global_tt_owner.ToArray();
            p_ret_list.m_meas_condition = p_list_meas_cond.ToArray();

            return p_ret_list;
        }

        /// <summary>
        /// A record-set context over the print objects, their realms and the user-group sets. It is
        /// shared through g_db_context, which must be set through database_dsn before any lookup.
        /// </summary>
        public class Cert_db_context : Dorvotro_db_context
        {
            /// <summary>
            /// Record sets for print objects, their realms and user-group print-object sets. The
            /// constructor does not assign them; they are reached through the properties below.
            /// </summary>
            Dorvotro_db_set<NDLG_CPPrintObject> m_CPPrintObjects;
            Dorvotro_db_set<NDLG_CPPrintObjectRealm> m_CPPrintObjectRealms;
            Dorvotro_db_set<global::Lynx.NDLG_UserGroupPrintObjectSet> m_UserGroupPrintObjectSets;

            /// <summary>
            /// Forwards the connection string to the base context with null as the first base
            /// argument.
            /// </summary>
            public Cert_db_context(string p_odbc_connection_string)
                : base(null, p_odbc_connection_string)
            { }

            public Dorvotro_db_set<NDLG_CPPrintObject> CPPrintObjects
            {
                get { return m_CPPrintObjects; }
                set { m_CPPrintObjects = value; }
            }

            public Dorvotro_db_set<NDLG_CPPrintObjectRealm> CPPrintObjectRealms
            {
                get { return m_CPPrintObjectRealms; }
                set { m_CPPrintObjectRealms = value; }
            }

            public Dorvotro_db_set<global::Lynx.NDLG_UserGroupPrintObjectSet> UserGroupPrintObjectSets
            {
                get { return m_UserGroupPrintObjectSets; }
                set { m_UserGroupPrintObjectSets = value; }
            }

        }

        /// <summary>
        /// Float form of a print object's tolerance set, used between the database or XML and the
        /// string form in Evaluate_tolerances. After set_to_minus_one, -1 in a float field means
        /// the value was not supplied, and a null patch list means no single-patch tolerances.
        /// </summary>
        public class CToleranceInfo_cs
        {
            public string m_proof_stand_code;
            public string m_de_formula;
            public string m_meas_condition;      // paper material - meas condition
            public float m_fTolPaperSimul;
            public float m_fTolPaperSimulWarn;
            public float m_fTolPrimCol;
            public float m_fTolPrimColWarn;
            public float m_fTolAverage;
            public float m_fTolAverageWarn;
            public float m_fTolAbsMax;
            public float m_fTolAbsMaxWarn;
            public float m_fTol95Quantile;
            public float m_fTol95QuantileWarn;
            public float m_fTolMaxGray;
            public float m_fTolMaxGrayWarn;
            public float m_fTolMeanGray;
            public float m_fTolMeanGrayWarn;
            public float m_fTolSkin;
            public float m_fTolSkinWarn;
            public float m_fTolMeanSkin;
            public float m_fTolMeanSkinWarn;
            public float m_fTolHue;
            public float m_fTolHueWarn;
            public float m_fTolGrayHue;
            public float m_fTolGrayHueWarn;
            public float m_fTolGrayChroma;
            public float m_fTolGrayChromaWarn;
            public float m_fTolSpot;
            public float m_fTolSpotWarn;
            public float m_fTolMeanSpot;
            public float m_fTolMeanSpotWarn;
            public float m_fToleranceMeanOuterGamut;
            public float m_fToleranceMeanOuterGamutWarn;
            public float m_fToleranceMeanGrayChroma;
            public float m_fToleranceMeanGrayChromaWarn;
            public float m_fTolerancePaperWhiteL;
            public float m_fTolerancePaperWhiteLWarn;
            public float m_fTolerancePaperWhiteA;
            public float m_fTolerancePaperWhiteAWarn;
            public float m_fTolerancePaperWhiteB;
            public float m_fTolerancePaperWhiteBWarn;
            public float m_fTolerancePriaSecColor;
            public float m_fTolerancePriaSecColorWarn;
            public float m_fTolerancePriaSecHue;
            public float m_fTolerancePriaSecHueWarn;
            public float m_fToleranceBlackPointDiff;
            public float m_fToleranceBlackPointDiffWarn;
            public float m_fToleranceWhitePointDiff;
            public float m_fToleranceWhitePointDiffWarn;
            /// <summary>
            /// Per-patch tolerances, parsed from or joined into a comma-separated list. Null after
            /// a reset.
            /// </summary>
            public float[] m_fSinglePatchTolerances;
            public float[] m_fSinglePatchTolerancesWarn;

            /// <summary>
            /// Marks every float tolerance as not supplied and clears both patch lists. The three
            /// text fields are left as they were; print_object_to_tolerance_data overwrites two of
            /// them right after calling this.
            /// </summary>
            public void set_to_minus_one()
            {
                m_fTolPaperSimul = -1.0f;
                m_fTolPaperSimulWarn = -1.0f;
                m_fTolPrimCol = -1.0f;
                m_fTolPrimColWarn = -1.0f;
                m_fTolAverage = -1.0f;
                m_fTolAverageWarn = -1.0f;
                m_fTolAbsMax = -1.0f;
                m_fTolAbsMaxWarn = -1.0f;
                m_fTol95Quantile = -1.0f;
                m_fTol95QuantileWarn = -1.0f;
                m_fTolMaxGray = -1.0f;
                m_fTolMaxGrayWarn = -1.0f;
                m_fTolMeanGray = -1.0f;
                m_fTolMeanGrayWarn = -1.0f;
                m_fTolSkin = -1.0f;
                m_fTolSkinWarn = -1.0f;
                m_fTolMeanSkin = -1.0f;
                m_fTolMeanSkinWarn = -1.0f;
                m_fTolHue = -1.0f;
                m_fTolHueWarn = -1.0f;
                m_fTolGrayHue = -1.0f;
                m_fTolGrayHueWarn = -1.0f;
                m_fTolGrayChroma = -1.0f;
                m_fTolGrayChromaWarn = -1.0f;
                m_fTolSpot = -1.0f;
                m_fTolSpotWarn = -1.0f;
                m_fTolMeanSpot = -1.0f;
                m_fTolMeanSpotWarn = -1.0f;
                m_fToleranceMeanOuterGamut = -1.0f;
                m_fToleranceMeanOuterGamutWarn = -1.0f;
                m_fToleranceMeanGrayChroma = -1.0f;
                m_fToleranceMeanGrayChromaWarn = -1.0f;
                m_fTolerancePaperWhiteL = -1.0f;
                m_fTolerancePaperWhiteLWarn = -1.0f;
                m_fTolerancePaperWhiteA = -1.0f;
                m_fTolerancePaperWhiteAWarn = -1.0f;
                m_fTolerancePaperWhiteB = -1.0f;
                m_fTolerancePaperWhiteBWarn = -1.0f;
                m_fTolerancePriaSecColor = -1.0f;
                m_fTolerancePriaSecColorWarn = -1.0f;
                m_fTolerancePriaSecHue = -1.0f;
                m_fTolerancePriaSecHueWarn = -1.0f;
                m_fToleranceBlackPointDiff = -1.0f;
                m_fToleranceBlackPointDiffWarn = -1.0f;
                m_fToleranceWhitePointDiff = -1.0f;
                m_fToleranceWhitePointDiffWarn = -1.0f;
                m_fSinglePatchTolerances = null;
                m_fSinglePatchTolerancesWarn = null;
            }
        }

        /// <summary>
        /// Ink data of one print object. get_cp_print_object_data fills each list with exactly
        /// eight entries, channels 0 to 7, whatever m_num_channels holds.
        /// </summary>
        public class Print_object_ink_info
        {
            public int m_num_channels;
            public List<string> m_ink_name_ch = new List<string>();
            public List<string> m_ink_subst_ch = new List<string>();
        }

    }
}
