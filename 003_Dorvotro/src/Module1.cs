/*
 * Bridges native code and managed services. The extern declarations expose native descriptor,
 * vector and colour-comparison routines, and the inline helpers read and write native structs at
 * fixed byte offsets rather than through declared fields. Text arrives as Uni_desc descriptors,
 * with the length in the short at offset 0 and the buffer pointer at offset 4. Each wrapper turns
 * these into .NET strings by the same three-way check (empty, needs terminating, ready), calls a
 * managed queue, job, printer, system or database routine, and writes results back through
 * caller-supplied pointers. Database connections and queries are reached by 1-based integer
 * handles into the shared Conn_list lists. The error text that the managed calls return is
 * received and dropped, so callers see only the returned value and the outputs that were written.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1 {
    /// <summary>
    /// Called by str_desc_construct(Str_desc*, Str_desc*) right after that method writes an empty
    /// header. The native routine therefore starts from an initialised target rather than from raw
    /// memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Str_desc* str_desc_assign(Str_desc* p_desc, Str_desc* p_other);
    /// <summary>
    /// Releases a wide descriptor. uni_desc_dispose forwards to it, and uni_desc_vector_destroy
    /// calls it on each element before the element buffer itself is freed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void uni_desc_destroy(Uni_desc* p_desc);
    /// <summary>
    /// Each call in this class passes the same descriptor as both arguments, and makes the call
    /// only when the byte at offset 3 equals 1. The call comes before the pointer at offset 4 is
    /// read as a zero-terminated string.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int uni_desc_ensure_terminated(Uni_desc* p_desc, Uni_desc* p_other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Uni_desc* uni_desc_assign(Uni_desc* p_desc, ushort* p_string);
    /// <summary>
    /// This is the descriptor-to-descriptor overload. The wide copy constructor,
    /// uni_desc_vector_set_at_grow, and the printer and queue-info assign helpers use it for each
    /// embedded descriptor.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Uni_desc* uni_desc_assign(Uni_desc* p_desc, Uni_desc* p_other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int cielab_get_de_formula_string_db(int p_formula, Uni_desc* p_result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe standardType standardTypeFromName(Uni_desc* p_name);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CieMeasCondition resolve_meas_condition_name(sbyte* p_name);
    /// <summary>
    /// Receives a target Color_block whose ints at offsets 20 and 28 color_block_copy_construct has
    /// zeroed beforehand.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Color_block* color_block_assign(Color_block* p_block, Color_block* p_other);
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* operator_new(uint p_size);
    /// <summary>
    /// Releases a narrow descriptor. str_desc_dispose uses it directly, cieval_dispose uses it on
    /// offset 0 of an S_cieval, and the info destroyer near the end of the class uses it on offset
    /// 28.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void str_desc_destroy(Str_desc* p_desc);
    /// <summary>
    /// Takes the descriptor twice, the second time as its Descriptor base. str_desc_get_buffer
    /// calls it only for descriptors whose byte at offset 3 equals 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int str_desc_ensure_terminated(Str_desc* p_desc, Descriptor* p_other);
    /// <summary>
    /// Handles narrow strings longer than 65535 characters, whose length does not fit the 16-bit
    /// field at offset 0. str_desc_construct(Str_desc*, sbyte*) passes it the pointer and the
    /// measured length.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void str_desc_assign_long(Str_desc* p_desc, sbyte* p_string, uint p_length);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Str_desc* str_desc_construct(Str_desc* p_desc, Uni_desc* p_other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* get_meas_condition_name(CieMeasCondition p_condition);
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p_object);
    /// <summary>
    /// The wide counterpart of str_desc_assign_long. uni_desc_construct(self, p_string,
    /// p_num_characters) uses it when the count exceeds 65535: a count of 70000 comes here, while
    /// 65535 is still stored inline.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void uni_desc_assign_long(Uni_desc* p_desc, ushort* p_string, uint p_length);
    /// <summary>
    /// uni_desc_equals treats a result of 0 as equality and turns it into 1. Any other result
    /// becomes 0, so the sign of the comparison is not passed on.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int uni_desc_compare(Uni_desc* p_desc, ushort* p_string);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Uni_desc* uni_desc_construct(Uni_desc* p_desc, ushort* p_string);
    /// <summary>
    /// Overload that takes the Descriptor base pointer. uni_desc_construct(Uni_desc*, Descriptor*)
    /// calls it after writing an empty wide header.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Uni_desc* uni_desc_assign(Uni_desc* p_desc, Descriptor* p_other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Uni_desc* uni_desc_append(Uni_desc* p_desc, ushort* p_string);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Uni_desc* uni_desc_append(Uni_desc* p_desc, Uni_desc* p_other);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Uni_desc* uni_desc_substring(Uni_desc* p_desc, Uni_desc* p_result, int p_position);
    /// <summary>
    /// printer_queue_info_init calls this on each of its four embedded wide descriptors, at offsets
    /// 4, 12, 20 and 32.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Uni_desc* uni_desc_construct_default(Uni_desc* p_desc);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ushort* standardTypeToName(standardType p_type, ushort* p_default);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Uni_desc* uni_desc_concat(Uni_desc* p_result, Uni_desc* p_left, ushort* p_right);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Uni_desc* uni_desc_concat(Uni_desc* p_result, Uni_desc* p_left, Uni_desc* p_right);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int cielab_de_formula_from_db_string(Uni_desc* p_string, DeFormula* p_formula);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Uni_desc* standardTypeToDisplayName(Uni_desc* p_result, standardType p_type, ushort* p_default);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free_memory(void* p_memory, uint p_size);
    /// <summary>
    /// The single-argument overload. The vector destroy helpers call it to release the element
    /// buffer whose pointer sits at offset 0 of a vector.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free_memory(void* p_memory);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void tolerance_info_destroy(CToleranceInfo* p_info);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSpectral* spectral_construct(CSpectral* p_spectral);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void spectral_destroy(CSpectral* p_spectral);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Uni_desc* standardNameToDisplayName(Uni_desc* p_result, Uni_desc* p_name, ushort* p_default);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int cref_get_value(S_cref* p_cref, int p_index);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int cref_get_count(S_cref* p_cref);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe C_standard_tolerances* standard_tolerances_construct(C_standard_tolerances* p_tolerances);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void standard_tolerances_destroy(C_standard_tolerances* p_tolerances);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void standard_tolerances_get_info(C_standard_tolerances* p_tolerances, CToleranceInfo* p_info);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int lab_parse(Lab_f* p_lab, Uni_desc* p_text, Uni_desc* p_error);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int cielab_get_de_formula_string_sys(int p_formula, Uni_desc* p_result);
    /// <summary>
    /// dsca_info_init calls this for five narrow descriptors placed at 8-byte steps from offset 0
    /// to offset 32.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Str_desc* str_desc_construct_default(Str_desc* p_desc);
    /// <summary>
    /// The Str_desc overload further down casts its argument to Descriptor* and forwards here with
    /// the same start position.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int descriptor_find(Descriptor* p_desc, Descriptor* p_other, int p_start_pos);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int descriptor_find(Descriptor* p_desc, sbyte p_char);
    /// <summary>
    /// Called by hpdjz_info_construct, which then returns the same pointer so construction can be
    /// used in an expression.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void hpdjz_info_init(CHpdjzInfo* p_info);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void canon_spm_info_init(CCanonSpmInfo* p_info);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Uni_desc* ct_cie_build_field_name_from_rowlength(Uni_desc* p_result, int p_index, int p_row_length);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe C_compare_lab* compare_lab_construct(C_compare_lab* p_compare);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void compare_lab_destroy(C_compare_lab* p_compare);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void compare_lab_set_tolerances(C_compare_lab* p_compare, C_standard_tolerances* p_tolerances);
    /// <summary>
    /// Every bool that crosses the native boundary in this class is marshalled as a single byte
    /// (UnmanagedType.U1), and that includes p_flag here. Out-flags such as p_result_flag in the
    /// calls below are instead passed as raw bool pointers.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Proof_certification_status compare_lab_compare(C_compare_lab* p_compare, S_cref* p_cref, S_cval* p_cval_desired, S_cval* p_cval_actual, [MarshalAs(UnmanagedType.U1)] bool p_flag, Std_vector_float* p_values, float** p_results, Lab_f* p_lab_desired, Lab_f* p_lab_actual);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int compare_lab_get_status(C_compare_lab* p_compare);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Proof_certification_status compare_lab_get_report_values(C_compare_lab* p_compare, int p_index, Uni_desc* p_text_1, Uni_desc* p_text_2, Uni_desc* p_text_3, Uni_desc* p_text_4, Uni_desc* p_text_5, Uni_desc* p_text_6, Uni_desc* p_text_7, Uni_desc* p_text_8, Uni_desc* p_text_9, Uni_desc* p_text_10, Uni_desc* p_text_11, Uni_desc* p_text_12, Uni_desc* p_text_13, Uni_desc* p_text_14, Uni_desc* p_text_15, Uni_desc* p_text_16, Uni_desc* p_text_17, Uni_desc* p_text_18, Uni_desc* p_text_19, Uni_desc* p_text_20, Uni_desc* p_text_21, Uni_desc* p_text_22, Uni_desc* p_text_23, Uni_desc* p_text_24, Uni_desc* p_text_25, Uni_desc* p_text_26, Uni_desc* p_text_27, bool* p_flag, int* p_value, Uni_desc* p_message);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void compare_lab_get_names(C_compare_lab* p_compare, Uni_desc* p_name_1, Uni_desc* p_name_2, Uni_desc* p_name_3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int compare_lab_count_errors(C_compare_lab* p_compare, [MarshalAs(UnmanagedType.U1)] bool p_flag);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Uni_desc* compare_lab_get_description(C_compare_lab* p_compare, Uni_desc* p_result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Proof_certification_status compare_lab_get_result(C_compare_lab* p_compare, int p_index, [MarshalAs(UnmanagedType.U1)] bool p_flag, Uni_desc* p_text_1, float* p_value_1, float* p_value_2, float* p_value_3, Uni_desc* p_text_2, Uni_desc* p_text_3, Uni_desc* p_text_4, bool* p_result_flag, Uni_desc* p_message);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Uni_desc* compare_lab_get_standard_name(C_compare_lab* p_compare, Uni_desc* p_result);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int compare_lab_get_vectors(C_compare_lab* p_compare, Std_vector_uni_desc* p_names, Std_vector_index* p_indices, Std_vector_float* p_values_1, Std_vector_float* p_values_2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Uni_desc* uni_desc_concat(Uni_desc* p_result, ushort* p_left, Uni_desc* p_right);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void epson_sp_info_init(CEpsonSpInfo* p_info);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void dds_put_floating_n_desc(float p_value, int p_decimals, Uni_desc* p_result);
    /// <summary>
    /// Writes no fields and returns the pointer unchanged, so it can be chained like the other
    /// construct helpers.
    /// </summary>
    internal static unsafe Descriptor* descriptor_construct(Descriptor* self) {
        return self;
    }
    /// <summary>
    /// Writes the empty narrow header: length 0 in the short at offset 0, the fixed bytes 14 and 6
    /// at offsets 2 and 3, and a zero buffer pointer at offset 4. The buffer getters check for this
    /// length of 0 and return the descriptor's own address instead of the pointer.
    /// </summary>
    internal static unsafe void str_desc_init(Str_desc* self) {
        *(short*)((nint)self + 0) = 0;
        *(sbyte*)((nint)self + 2) = 14;
        *(sbyte*)((nint)self + 3) = 6;
        *((int*)((nint)self + 4)) = 0;
    }
    /// <summary>
    /// Writes the same empty header as str_desc_init before str_desc_assign runs. The native assign
    /// therefore sees a zero length and a zero pointer rather than leftover memory.
    /// </summary>
    [SpecialName]
    internal static unsafe Str_desc* str_desc_construct(Str_desc* self, Str_desc* p_desc) {
        *(short*)((nint)self + 0) = 0;
        *(sbyte*)((nint)self + 2) = 14;
        *(sbyte*)((nint)self + 3) = 6;
        *((int*)((nint)self + 4)) = 0;
        str_desc_assign(self, p_desc);
        return self;
    }
    /// <summary>
    /// Wide counterpart of str_desc_init. The header differs only in the byte at offset 2, which is
    /// 3 here and 14 for narrow descriptors.
    /// </summary>
    internal static unsafe void uni_desc_init(Uni_desc* self) {
        *(short*)((nint)self + 0) = 0;
        *(sbyte*)((nint)self + 2) = 3;
        *(sbyte*)((nint)self + 3) = 6;
        *((int*)((nint)self + 4)) = 0;
    }
    /// <summary>
    /// Follows the same empty-header-then-assign order as the narrow copy constructor, using the
    /// Uni_desc overload of uni_desc_assign.
    /// </summary>
    [SpecialName]
    internal static unsafe Uni_desc* uni_desc_construct(Uni_desc* self, Uni_desc* p_desc) {
        *(short*)((nint)self + 0) = 0;
        *(sbyte*)((nint)self + 2) = 3;
        *(sbyte*)((nint)self + 3) = 6;
        *((int*)((nint)self + 4)) = 0;
        uni_desc_assign(self, p_desc);
        return self;
    }
    /// <summary>
    /// Forwards to uni_desc_destroy and adds no null check of its own.
    /// </summary>
    internal static unsafe void uni_desc_dispose(Uni_desc* self) {
        uni_desc_destroy(self);
    }
    /// <summary>
    /// Returns a pointer that can be read as a zero-terminated UTF-16 string. Most wrappers below
    /// repeat these same three steps inline on their own descriptors instead of calling this
    /// method.
    /// </summary>
    internal static unsafe ushort* uni_desc_get_buffer(Uni_desc* self) {
        // An empty descriptor has no buffer to hand out. Its first two bytes are the zero length,
        // so the descriptor's own address reads as an empty terminated string.
        if (*(ushort*)((nint)self + 0) == 0) {
            return (ushort*)self;
        }
        // Descriptors built by uni_desc_construct(self, p_string, p_num_characters) carry a 1 at
        // offset 3 and point at caller memory bounded only by a count. The native routine is asked
        // to terminate them before the pointer is handed out, because readers such as new
        // string(char*) stop only at a zero.
        if (*(byte*)((nint)self + 3) == 1) {
            uni_desc_ensure_terminated(self, self);
        }
        // Read only after the checks above, so any change uni_desc_ensure_terminated makes to the
        // descriptor is picked up.
        return *((ushort**)((nint)self + 4));
    }
    /// <summary>
    /// The int at offset 0 of Ct_odbc_intf is a 1-based index into Conn_list.m_conn_list, and 0
    /// means no connection. A stored 3 returns list element 2. A null pointer, a value of 0 or
    /// below, or a value past the list count all give null. A slot that close_odbc_connection has
    /// cleared also gives null.
    /// </summary>
    internal static unsafe System.Data.Odbc.OdbcConnection get_odbc_connection(Ct_odbc_intf* p_odbc_connection) {
        if (p_odbc_connection != null && *((int*)p_odbc_connection) > 0) {
            int connection_index = *((int*)p_odbc_connection);
            // Only the upper bound is checked here because the enclosing test already rejected
            // values below 1.
            if (connection_index <= Conn_list.m_conn_list.Count) {
                return Conn_list.m_conn_list[connection_index - 1];
            }
        }
        // Every failure path ends here, so callers must check the result for null.
        return null!;
    }
    /// <summary>
    /// The list slot and the handle are reset inside the monitor on Conn_list.m_conn_list. The
    /// disconnect runs after Monitor.Exit, so the lock is not held across it. A handle of 0, or one
    /// whose slot is already null, is left untouched.
    /// </summary>
    internal static unsafe void close_odbc_connection(Ct_odbc_intf* self) {
        if (*((int*)self) != 0) {
            System.Data.Odbc.OdbcConnection connection = get_odbc_connection(self);
            if (connection != null) {
                System.Threading.Monitor.Enter(Conn_list.m_conn_list);
                // The slot is set to null instead of being removed, so the positions of other
                // connections stay the same and their 1-based handles remain valid.
                Conn_list.m_conn_list[*((int*)self) - 1] = null!;
                *((int*)self) = 0;
                System.Threading.Monitor.Exit(Conn_list.m_conn_list);
                Dorvotro.Lynx_odbc_intf_base.disconnect(connection);
            }
        }
    }
    /// <summary>
    /// Query handles are 1-based positions in Conn_list.m_query_list: handle 1 is element 0.
    /// Handles of 0, negative handles and handles past the count give null, and so does a handle
    /// whose slot close_query has cleared.
    /// </summary>
    internal static Dorvotro.Lynx_DB_query_no_dispose get_query(int p_query_handle) {
        if (p_query_handle > 0 && p_query_handle <= Conn_list.m_query_list.Count) {
            return Conn_list.m_query_list[p_query_handle - 1];
        }
        return null!;
    }
    /// <summary>
    /// Reads column iCol of the current row into a local and writes *val only when Fetch returns
    /// nonzero. When the fetch fails or the handle is unknown, the caller's value is left as it
    /// was.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fetch_value(int p_query_handle, int iCol, int* val) {
        Dorvotro.Lynx_DB_query_no_dispose query = get_query(p_query_handle);
        if (query == null) {
            return false;
        }
        int value = default(int);
        if (query.Fetch(iCol, ref value) != 0) {
            *val = value;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Same as the int overload but with a float local. A false result leaves *val unchanged.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fetch_value(int p_query_handle, int iCol, float* val) {
        Dorvotro.Lynx_DB_query_no_dispose query = get_query(p_query_handle);
        if (query == null) {
            return false;
        }
        float value = default(float);
        if (query.Fetch(iCol, ref value) != 0) {
            *val = value;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Looks the column up by name. The descriptor goes through the empty/terminate/pointer steps
    /// of uni_desc_get_buffer, and the resulting string is passed to Fetch. *val is written only on
    /// success.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fetch_value(int p_query_handle, Uni_desc* p_field_name, int* val) {
        ushort* field_name_buffer;
        Dorvotro.Lynx_DB_query_no_dispose query = get_query(p_query_handle);
        if (query == null) {
            return false;
        }
        int value = default(int);
        // An empty name uses the descriptor's own address, whose zero length reads as an empty
        // string, so Fetch receives "".
        if (*(ushort*)((nint)p_field_name + 0) == 0) {
            field_name_buffer = (ushort*)p_field_name;
        } else {
            if (*(byte*)((nint)p_field_name + 3) == 1) {
                uni_desc_ensure_terminated(p_field_name, p_field_name);
            }
            field_name_buffer = *((ushort**)((nint)p_field_name + 4));
        }
        if (query.Fetch(new string((char*)field_name_buffer), ref value) != 0) {
            *val = value;
            return true;
        }
        return false;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool fetch_value(int p_query_handle, Uni_desc* p_field_name, float* val) {
        ushort* field_name_buffer;
        Dorvotro.Lynx_DB_query_no_dispose query = get_query(p_query_handle);
        if (query == null) {
            return false;
        }
        float value = default(float);
        if (*(ushort*)((nint)p_field_name + 0) == 0) {
            field_name_buffer = (ushort*)p_field_name;
        } else {
            if (*(byte*)((nint)p_field_name + 3) == 1) {
                uni_desc_ensure_terminated(p_field_name, p_field_name);
            }
            field_name_buffer = *((ushort**)((nint)p_field_name + 4));
        }
        if (query.Fetch(new string((char*)field_name_buffer), ref value) != 0) {
            *val = value;
            return true;
        }
        return false;
    }
    /// <summary>
    /// An unknown or closed handle reports end of data. A loop that stops at end of data therefore
    /// also stops for a bad handle instead of running with no query behind it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool query_is_eof(int p_query_handle) {
        Dorvotro.Lynx_DB_query_no_dispose query = get_query(p_query_handle);
        if (query == null) {
            return true;
        }
        return query.IsEOF() != 0 ? true : false;
    }
    /// <summary>
    /// Does nothing for an unknown or closed handle.
    /// </summary>
    internal static void query_move_next(int p_query_handle) {
        Dorvotro.Lynx_DB_query_no_dispose query = get_query(p_query_handle);
        if (query != null) {
            query.MoveNext();
        }
    }
    /// <summary>
    /// Releases the query in two steps: manual_dispose first, then IDisposable.Dispose when the
    /// type implements it. Only after that is the slot cleared under the list's monitor. The slot
    /// becomes null rather than being removed, so other open handles keep their positions and the
    /// closed handle makes get_query return null from then on.
    /// </summary>
    internal static void close_query(int p_query_handle) {
        Dorvotro.Lynx_DB_query_no_dispose query = get_query(p_query_handle);
        if (query != null) {
            query.manual_dispose();
            // The as-cast gives null when the query type does not implement IDisposable, and the
            // check that follows handles that case.
            System.IDisposable disposable = ((object)query as System.IDisposable)!;
            if (disposable != null) {
                disposable.Dispose();
            }
            System.Threading.Monitor.Enter(Conn_list.m_query_list);
            Conn_list.m_query_list[p_query_handle - 1] = null!;
            System.Threading.Monitor.Exit(Conn_list.m_query_list);
        }
    }
    /// <summary>
    /// Measures p_string up to its terminating zero byte, and a null pointer counts as length 0.
    /// Lengths up to 65535 are stored inline, with the caller's own pointer and 5 at offset 3, and
    /// this method makes no copy, so the C string must outlive the descriptor. Longer strings go to
    /// str_desc_assign_long. For "ABC" the short at offset 0 becomes 3 and offset 4 holds p_string.
    /// </summary>
    internal static unsafe Str_desc* str_desc_construct(Str_desc* self, sbyte* p_string) {
        uint length = 0;
        if (p_string != null) {
            sbyte* end = p_string;
            while (*end != 0) {
                end = (sbyte*)((nint)end + 1);
            }
            // Each character is one byte, so the byte distance from the start to the zero
            // terminator is the character count.
            length = (uint)((nint)end - (nint)p_string);
        }
        // 65535 is the largest value the 16-bit length field at offset 0 can carry.
        if (length > 65535) {
            str_desc_assign_long(self, p_string, length);
        } else {
            *(short*)((nint)self + 0) = (short)length;
            *(sbyte*)((nint)self + 2) = 14;
            *(sbyte*)((nint)self + 3) = 5;
            *((sbyte**)((nint)self + 4)) = p_string;
        }
        return self;
    }
    internal static unsafe void str_desc_dispose(Str_desc* self) {
        str_desc_destroy(self);
    }
    /// <summary>
    /// Narrow twin of uni_desc_get_buffer. An empty descriptor returns its own address, whose first
    /// byte is zero and so reads as an empty C string. A descriptor marked 1 at offset 3 is
    /// terminated natively before its pointer is returned.
    /// </summary>
    internal static unsafe sbyte* str_desc_get_buffer(Str_desc* self) {
        if (*(ushort*)((nint)self + 0) == 0) {
            return (sbyte*)self;
        }
        if (*(byte*)((nint)self + 3) == 1) {
            str_desc_ensure_terminated(self, (Descriptor*)self);
        }
        return *((sbyte**)((nint)self + 4));
    }
    /// <summary>
    /// Skips both the empty check and the termination check of uni_desc_get_buffer. For an empty
    /// descriptor set up by uni_desc_init this returns the zero pointer written at offset 4, and
    /// the buffer is never checked for a terminator.
    /// </summary>
    internal static unsafe ushort* uni_desc_get_raw_buffer(Uni_desc* self) {
        return *((ushort**)((nint)self + 4));
    }
    /// <summary>
    /// Returns 1 for equal and 0 otherwise, giving a C-style truth value instead of the three-way
    /// compare result.
    /// </summary>
    internal static unsafe int uni_desc_equals(Uni_desc* self, ushort* p_string) {
        return uni_desc_compare(self, p_string) == 0 ? 1 : 0;
    }
    /// <summary>
    /// Default wide constructor. It writes the same empty header as uni_desc_init and returns self
    /// so it can be used in an expression.
    /// </summary>
    internal static unsafe Uni_desc* uni_desc_construct(Uni_desc* self) {
        *(short*)((nint)self + 0) = 0;
        *(sbyte*)((nint)self + 2) = 3;
        *(sbyte*)((nint)self + 3) = 6;
        *((int*)((nint)self + 4)) = 0;
        return self;
    }
    /// <summary>
    /// Writes the empty header first, then fills it from p_desc through the Descriptor* overload of
    /// uni_desc_assign.
    /// </summary>
    internal static unsafe Uni_desc* uni_desc_construct(Uni_desc* self, Descriptor* p_desc) {
        *(short*)((nint)self + 0) = 0;
        *(sbyte*)((nint)self + 2) = 3;
        *(sbyte*)((nint)self + 3) = 6;
        *((int*)((nint)self + 4)) = 0;
        uni_desc_assign(self, p_desc);
        return self;
    }
    /// <summary>
    /// When the count fits in 16 bits, this stores a view of the caller's memory without copying:
    /// the count, the value 3 at offset 2, the value 1 at offset 3 and the pointer. The 1 at offset
    /// 3 is what later makes the buffer getters call uni_desc_ensure_terminated. A count of 10 is
    /// stored as 10, while a count of 70000 goes to uni_desc_assign_long.
    /// </summary>
    internal static unsafe Uni_desc* uni_desc_construct(Uni_desc* self, ushort* p_string, uint p_num_characters) {
        if (p_num_characters <= 65535) {
            *(short*)((nint)self + 0) = (short)p_num_characters;
            *(sbyte*)((nint)self + 2) = 3;
            *(sbyte*)((nint)self + 3) = 1;
            *((ushort**)((nint)self + 4)) = p_string;
        } else {
            uni_desc_assign_long(self, p_string, p_num_characters);
        }
        return self;
    }
    /// <summary>
    /// Writes the six floats to offsets 8 through 28 in argument order and leaves the first eight
    /// bytes of the block untouched.
    /// </summary>
    internal static unsafe void drwc_block_set_transform(Drwc_block_int* self, float p_a, float p_b, float p_c, float p_d, float p_t_x, float p_t_y) {
        *((float*)((nint)self + 8)) = p_a;
        *((float*)((nint)self + 12)) = p_b;
        *((float*)((nint)self + 16)) = p_c;
        *((float*)((nint)self + 20)) = p_d;
        *((float*)((nint)self + 24)) = p_t_x;
        *((float*)((nint)self + 28)) = p_t_y;
    }
    /// <summary>
    /// Zeroes only the int at offset 0.
    /// </summary>
    internal static unsafe Name_id* name_id_construct(Name_id* self) {
        *((int*)((nint)self + 0)) = 0;
        return self;
    }
    /// <summary>
    /// Writes nothing, so the Ymck_f keeps whatever the memory held.
    /// </summary>
    internal static unsafe Ymck_f* ymck_construct(Ymck_f* self) {
        return self;
    }
    /// <summary>
    /// Stores the three channel ints at offsets 0, 4 and 8 exactly as given, with no clamping.
    /// rgb_f_construct(Rgb_f*, Rgb_l*) reads the same offsets.
    /// </summary>
    internal static unsafe Rgb_l* rgb_l_construct(Rgb_l* self, int p_r, int p_g, int p_b) {
        *((int*)((nint)self + 0)) = p_r;
        *((int*)((nint)self + 4)) = p_g;
        *((int*)((nint)self + 8)) = p_b;
        return self;
    }
    /// <summary>
    /// Writes nothing, so the channels keep whatever the memory held.
    /// </summary>
    internal static unsafe Rgb_l* rgb_l_construct(Rgb_l* self) {
        return self;
    }
    /// <summary>
    /// Zeroes the ints at offsets 20 and 28 of the new block before color_block_assign runs, so the
    /// native assign starts from known values there instead of leftover memory. All other bytes are
    /// left to the assign.
    /// </summary>
    [SpecialName]
    internal static unsafe Color_block* color_block_copy_construct(Color_block* self, Color_block* p_color_block) {
        *((int*)((nint)self + 20)) = 0;
        *((int*)((nint)self + 28)) = 0;
        color_block_assign(self, p_color_block);
        return self;
    }
    [SpecialName]
    internal static unsafe Disk_color_block* disk_color_block_copy_construct(Disk_color_block* self, Disk_color_block* p_disk_color_block) {
        return self;
    }
    /// <summary>
    /// Returns true for exactly the three StandardType_15_4_* members. Any other value, including
    /// an int cast to standardType that matches no member, returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool is_standard_type_15_4(standardType p_standard_type) {
        switch (p_standard_type) {
            case standardType.StandardType_15_4_4:
            case standardType.StandardType_15_4_6:
            case standardType.StandardType_15_4_8: {
                return true;
            }

            default: {
                return false;
            }
        }
    }
    /// <summary>
    /// Groups the three four-colour density members into one check. Any value outside those three
    /// returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool is_density_fb_4col_standard(standardType p_standard_type) {
        switch (p_standard_type) {
            case standardType.StandardType_Density_Fb_4col_4_965:
            case standardType.StandardType_Density_Fb_4col_5_505:
            case standardType.StandardType_Density_Fb_4col_6_505: {
                return true;
            }

            default: {
                return false;
            }
        }
    }
    /// <summary>
    /// A single equality test rather than a switch, because only one member belongs to this group.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool is_iscc_snap_shop_press_standard(standardType p_standard_type) {
        return p_standard_type == standardType.StandardType_ISCC_SNAP_SHOP_PRESS;
    }
    /// <summary>
    /// Returns true for exactly the two E06311 members, whatever their suffixes, and false for
    /// everything else.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool is_e06311_standard(standardType p_standard_type) {
        switch (p_standard_type) {
            case standardType.StandardType_E06311_3_85_4_65:
            case standardType.StandardType_E06311_5_00_4_65: {
                return true;
            }

            default: {
                return false;
            }
        }
    }
    /// <summary>
    /// Like the snap-shop check, this matches one member by equality.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool is_g7_process_colorspace_standard(standardType p_standard_type) {
        return p_standard_type == standardType.StandardType_G7_Process_ColorSpace_14_2;
    }
    /// <summary>
    /// Matches the three TVI image-area members that carry the Plus prefix. The next predicate
    /// covers the three members without it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool is_g7plus_tvi_standard(standardType p_standard_type) {
        switch (p_standard_type) {
            case standardType.StandardType_G7Plus_TVI_ImageArea_4_65:
            case standardType.StandardType_G7Plus_TVI_ImageArea_3_85:
            case standardType.StandardType_G7Plus_TVI_ImageArea_5_00: {
                return true;
            }

            default: {
                return false;
            }
        }
    }
    /// <summary>
    /// Matches the three TVI image-area members without the Plus prefix. The Plus members are
    /// handled by the predicate above and return false here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool is_g7_tvi_standard(standardType p_standard_type) {
        switch (p_standard_type) {
            case standardType.StandardType_G7_TVI_ImageArea_4_65:
            case standardType.StandardType_G7_TVI_ImageArea_3_85:
            case standardType.StandardType_G7_TVI_ImageArea_5_00: {
                return true;
            }

            default: {
                return false;
            }
        }
    }
    /// <summary>
    /// Besides the two 12642 members, this group also accepts
    /// StandardType_ISO_13655_4218_3940_4419, so callers testing this predicate will see that
    /// member as well.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool is_iso_12642_standard(standardType p_standard_type) {
        switch (p_standard_type) {
            case standardType.StandardType_ISO_12642_2_928_3859_2049:
            case standardType.StandardType_ISO_12642_2_348_1562_1161:
            case standardType.StandardType_ISO_13655_4218_3940_4419: {
                return true;
            }

            default: {
                return false;
            }
        }
    }
    /// <summary>
    /// Accepts three members, one of them named outside the CNS pattern. Every other value returns
    /// false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool is_cns_standard(standardType p_standard_type) {
        switch (p_standard_type) {
            case standardType.StandardType_CNS_3_72_2_437_956_1859:
            case standardType.StandardType_CNS_3_75_2_437_956_1859:
            case standardType.StandardType_GA_111_4_2022_3_15_7_23: {
                return true;
            }

            default: {
                return false;
            }
        }
    }
    /// <summary>
    /// Returns true only for the two 3_400 members from the two ISO 12647 parts.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool is_iso_12647_3_400_standard(standardType p_standard_type) {
        switch (p_standard_type) {
            case standardType.StandardType_ISO_12647_2_2004_3_400:
            case standardType.StandardType_ISO_12647_7_2016_3_400: {
                return true;
            }

            default: {
                return false;
            }
        }
    }
    /// <summary>
    /// The eight tolerance getters read consecutive floats in a CToleranceInfo, so value n sits at
    /// offset 48 + 4·n. Value 1 is at 52 and value 5 is at 68.
    /// </summary>
    internal static unsafe float get_tolerance_value_1(CToleranceInfo* self) {
        return *(float*)((nint)self + 52);
    }
    internal static unsafe float get_tolerance_value_2(CToleranceInfo* self) {
        return *(float*)((nint)self + 56);
    }
    internal static unsafe float get_tolerance_value_3(CToleranceInfo* self) {
        return *(float*)((nint)self + 60);
    }
    internal static unsafe float get_tolerance_value_4(CToleranceInfo* self) {
        return *(float*)((nint)self + 64);
    }
    internal static unsafe float get_tolerance_value_5(CToleranceInfo* self) {
        return *(float*)((nint)self + 68);
    }
    internal static unsafe float get_tolerance_value_6(CToleranceInfo* self) {
        return *(float*)((nint)self + 72);
    }
    internal static unsafe float get_tolerance_value_7(CToleranceInfo* self) {
        return *(float*)((nint)self + 76);
    }
    internal static unsafe float get_tolerance_value_8(CToleranceInfo* self) {
        // The last float of the run sits at offset 80, so the eight values together occupy bytes
        // 52 to 83.
        return *(float*)((nint)self + 80);
    }
    /// <summary>
    /// Returns an address inside the S_cieval rather than a copy, so writes through it change the
    /// record. The offset of 24 is the same one dotnet_CGraphicsDialog_zeichnen adds within each
    /// list entry.
    /// </summary>
    internal static unsafe Lab_f* cieval_get_lab(S_cieval* self) {
        return (Lab_f*)((nint)self + 24);
    }
    /// <summary>
    /// Releases only the narrow descriptor at offset 0 of the S_cieval, through the Str_desc cast.
    /// </summary>
    internal static unsafe void cieval_dispose(S_cieval* self) {
        str_desc_destroy((Str_desc*)self);
    }
    /// <summary>
    /// Builds the same shape that printer_queue_info_assign copies: an int at 0, wide descriptors
    /// at 4, 12 and 20, an int at 28 and a fourth descriptor at 32. That comes to 40 bytes,
    /// matching the stride used by queue_info_vector_set_at_grow.
    /// </summary>
    internal static unsafe void printer_queue_info_init(CPrinterQueueInfo* self) {
        *((int*)((nint)self + 0)) = 0;
        uni_desc_construct_default((Uni_desc*)((nint)self + 4));
        uni_desc_construct_default((Uni_desc*)((nint)self + 12));
        uni_desc_construct_default((Uni_desc*)((nint)self + 20));
        uni_desc_construct_default((Uni_desc*)((nint)self + 32));
        *(int*)((nint)self + 28) = 0;
    }
    /// <summary>
    /// Copies the desired and actual Lab values from two native lists into managed arrays and
    /// copies the twelve special-colour indices. It then passes these, with the wrapped drawing
    /// block, to gen_gamut_image. The count is taken from offset 0 of p_cval_desired and applied to
    /// p_cval_actual as well, so both lists must hold at least that many entries. If either list
    /// pointer is null, the bridge is still called with null arrays and null indices, and p_special
    /// is never read.
    /// </summary>
    internal static unsafe void dotnet_CGraphicsDialog_zeichnen(Drwc_block_int* p_drwc_block, int p_draw_area_size_x, int p_draw_area_size_y, int p_graphic_border, S_cval* p_cval_desired, S_cval* p_cval_actual, Special_color_indices* p_special) {
        Dorvotro.Measurements.Special_color_indices_cs special_indices;
        int index;
        Dorvotro.Colors.Lab_f_cs[] actual_labs;
        Dorvotro.Colors.Lab_f_cs[] desired_labs;
        int count;
        int offset;
        Lab_f* actual_lab;
        Lab_f* desired_lab;
        nint actual_values;
        nint desired_values;
        Drwc_block_int_bridge drwc_bridge;
        Dorvotro.Certification.Draw_report_bridge report_bridge = new Dorvotro.Certification.Draw_report_bridge();
        drwc_bridge = new Drwc_block_int_bridge(p_drwc_block);
        desired_labs = null;
        actual_labs = null;
        special_indices = null;
        if (p_cval_desired != null && p_cval_actual != null) {
            count = *((int*)((nint)p_cval_desired + 0));
            special_indices = new Dorvotro.Measurements.Special_color_indices_cs();
            desired_labs = new Dorvotro.Colors.Lab_f_cs[count];
            actual_labs = new Dorvotro.Colors.Lab_f_cs[count];
            index = 0;
            // With a count of 0 both arrays are empty and neither list's entry pointer is read.
            if (0 < count) {
                // Each list keeps its entries behind a pointer at offset 20. Entries are 68 bytes
                // apart, and the three floats start 24 bytes into each entry. For entry 2, L is at
                // 2·68 + 24 = 160 bytes from that pointer, with a at 164 and b at 168.
                desired_values = *((nint*)((nint)p_cval_desired + 20));
                actual_values = *((nint*)((nint)p_cval_actual + 20));
                offset = 0;
                // The loop is reached only after the count check above, so its body runs once per
                // entry and never for an empty list.
                do {
                    desired_lab = (Lab_f*)(desired_values + offset + 24);
                    desired_labs[index].l = *((float*)((nint)desired_lab + 0));
                    desired_labs[index].a = *((float*)((nint)desired_lab + 4));
                    desired_labs[index].b = *((float*)((nint)desired_lab + 8));
                    actual_lab = (Lab_f*)(actual_values + offset + 24);
                    actual_labs[index].l = *((float*)((nint)actual_lab + 0));
                    actual_labs[index].a = *((float*)((nint)actual_lab + 4));
                    actual_labs[index].b = *((float*)((nint)actual_lab + 8));
                    index = index + 1;
                    offset = offset + 68;
                } while (index < count);
            }
            // Twelve consecutive ints from offset 0 to offset 44, copied field by field. The four
            // process colours come first, then white, red, blue and green, then channels 5 to 8.
            special_indices.m_cyan_index = *((int*)((nint)p_special + 0));
            special_indices.m_magenta_index = *((int*)((nint)p_special + 4));
            special_indices.m_yellow_index = *((int*)((nint)p_special + 8));
            special_indices.m_black_index = *((int*)((nint)p_special + 12));
            special_indices.m_white_index = *((int*)((nint)p_special + 16));
            special_indices.m_red_index = *((int*)((nint)p_special + 20));
            special_indices.m_blue_index = *((int*)((nint)p_special + 24));
            special_indices.m_green_index = *((int*)((nint)p_special + 28));
            special_indices.m_channel_5_index = *((int*)((nint)p_special + 32));
            special_indices.m_channel_6_index = *((int*)((nint)p_special + 36));
            special_indices.m_channel_7_index = *((int*)((nint)p_special + 40));
            special_indices.m_channel_8_index = *((int*)((nint)p_special + 44));
        }
        report_bridge.gen_gamut_image(drwc_bridge, p_draw_area_size_x, p_draw_area_size_y, p_graphic_border, desired_labs, actual_labs, special_indices);
    }
    /// <summary>
    /// Passes the score through unchanged. The only conversion is wrapping the native drawing block
    /// in Drwc_block_int_bridge.
    /// </summary>
    internal static unsafe void dotnet_CCertifyProofDialog_base_draw_score_card(Drwc_block_int* p_drwc_block, int p_draw_area_size_x, int p_draw_area_size_y, float p_score_value) {
        Dorvotro.Certification.Draw_score_bridge score_bridge = new Dorvotro.Certification.Draw_score_bridge();
        Drwc_block_int_bridge drwc_bridge = new Drwc_block_int_bridge(p_drwc_block);
        score_bridge.draw_score_card(drwc_bridge, p_draw_area_size_x, p_draw_area_size_y, p_score_value);
    }
    /// <summary>
    /// Converts the connection string with the usual empty/terminate/pointer steps and hands it to
    /// the managed certification layer's set_database_dsn. ct_net_set_database_dsn below does the
    /// same for init_db.
    /// </summary>
    internal static unsafe void dotnet_set_database_dsn(Uni_desc* p_odbc_connection_string) {
        ushort* connection_string_buffer;
        if (*(ushort*)((nint)p_odbc_connection_string + 0) == 0) {
            connection_string_buffer = (ushort*)p_odbc_connection_string;
        } else {
            if (*(byte*)((nint)p_odbc_connection_string + 3) == 1) {
                uni_desc_ensure_terminated(p_odbc_connection_string, p_odbc_connection_string);
            }
            connection_string_buffer = *((ushort**)((nint)p_odbc_connection_string + 4));
        }
        // new string(char*) copies the characters up to the first zero, so the managed string does
        // not depend on the native descriptor afterwards.
        Zentetec.Certification.set_database_dsn(new string((char*)connection_string_buffer));
    }
    /// <summary>
    /// Same conversion as dotnet_set_database_dsn, but the string goes to init_db of the queue
    /// layer instead.
    /// </summary>
    internal static unsafe void ct_net_set_database_dsn(Uni_desc* p_odbc_connection_string) {
        ushort* connection_string_buffer;
        if (*(ushort*)((nint)p_odbc_connection_string + 0) == 0) {
            connection_string_buffer = (ushort*)p_odbc_connection_string;
        } else {
            if (*(byte*)((nint)p_odbc_connection_string + 3) == 1) {
                uni_desc_ensure_terminated(p_odbc_connection_string, p_odbc_connection_string);
            }
            connection_string_buffer = *((ushort**)((nint)p_odbc_connection_string + 4));
        }
        MelnoRel.net.DB.init_db(new string((char*)connection_string_buffer));
    }
    /// <summary>
    /// Looks a queue up by printer name and queue name. It returns true in every case, and a
    /// missing queue shows only as *p_queue_id = 0, so callers must test the id rather than the
    /// bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_get_queue_id(Uni_desc* p_printer_name, Uni_desc* p_queue_name, int* p_queue_id) {
        MelnoRel.net.Queue_info queue;
        ushort* queue_name_buffer;
        ushort* printer_name_buffer;
        string printer_name;
        string queue_name;
        string error_message;
        if (*(ushort*)((nint)p_printer_name + 0) == 0) {
            printer_name_buffer = (ushort*)p_printer_name;
        } else {
            if (*(byte*)((nint)p_printer_name + 3) == 1) {
                uni_desc_ensure_terminated(p_printer_name, p_printer_name);
            }
            printer_name_buffer = *((ushort**)((nint)p_printer_name + 4));
        }
        printer_name = new string((char*)printer_name_buffer);
        error_message = null!;
        if (*(ushort*)((nint)p_queue_name + 0) == 0) {
            queue_name_buffer = (ushort*)p_queue_name;
        } else {
            if (*(byte*)((nint)p_queue_name + 3) == 1) {
                uni_desc_ensure_terminated(p_queue_name, p_queue_name);
            }
            queue_name_buffer = *((ushort**)((nint)p_queue_name + 4));
        }
        queue_name = new string((char*)queue_name_buffer);
        queue = MelnoRel.net.Queue_info.create_with_name(printer_name, queue_name, out error_message);
        if (queue == null) {
            *p_queue_id = 0;
        } else {
            *p_queue_id = queue.get_queue_id();
        }
        return true;
    }
    /// <summary>
    /// Reloads the queue by id on every call, so no queue object is kept between calls. An unknown
    /// id reads as false, which looks the same as a queue whose setting is off.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_get_queue_automatic_preview_enabled(int p_queue_id) {
        MelnoRel.net.Queue_info queue;
        string error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue == null) {
            return false;
        }
        return queue.get_automatic_preview_enabled();
    }
    /// <summary>
    /// As with the automatic-preview getter, an unknown queue id reads as false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_get_preview_for_all_pages(int p_queue_id) {
        MelnoRel.net.Queue_info queue;
        string error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue == null) {
            return false;
        }
        return queue.get_preview_for_all_pages();
    }
    /// <summary>
    /// Has no result. An unknown id is silently ignored, and any error text from
    /// set_automatic_preview_enabled is dropped.
    /// </summary>
    internal static void ct_net_set_queue_automatic_preview_enabled(int p_queue_id, [MarshalAs(UnmanagedType.U1)] bool p_set_preview_enabled) {
        MelnoRel.net.Queue_info queue;
        string error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue != null) {
            queue.set_automatic_preview_enabled(p_set_preview_enabled, out error_message);
        }
    }
    /// <summary>
    /// Same shape as the automatic-preview setter: an unknown id does nothing and the error text is
    /// dropped.
    /// </summary>
    internal static void ct_net_set_preview_for_all_pages(int p_queue_id, [MarshalAs(UnmanagedType.U1)] bool p_preview_for_all_pages) {
        MelnoRel.net.Queue_info queue;
        string error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue != null) {
            queue.set_preview_for_all_pages(p_preview_for_all_pages, out error_message);
        }
    }
    /// <summary>
    /// -1 stands for both an unknown queue and a timer with no value, so the caller cannot tell the
    /// two apart. A stored value is cast from uint to int. This pairs with
    /// ct_net_set_scatter_proof_timer, which turns any negative input back into no value.
    /// </summary>
    internal static int ct_net_get_scatter_proof_timer(int p_queue_id) {
        MelnoRel.net.Queue_info queue;
        uint? timer;
        string error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue == null) {
            return -1;
        }
        timer = queue.get_scatter_proof_timer();
        if (timer.HasValue) {
            return (int)timer.Value;
        }
        return -1;
    }
    /// <summary>
    /// Any negative input clears the timer by passing null, and 0 or above is stored as given. Both
    /// -1 and -7 clear it, while 0 sets a timer of zero.
    /// </summary>
    internal static void ct_net_set_scatter_proof_timer(int p_queue_id, int p_scatter_proof_timer) {
        uint? timer;
        MelnoRel.net.Queue_info queue;
        string error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue != null) {
            timer = null;
            if (p_scatter_proof_timer >= 0) {
                timer = (uint?)p_scatter_proof_timer;
            }
            queue.set_scatter_proof_timer(timer, out error_message);
        }
    }
    /// <summary>
    /// The output is set to false before the lookup, so a false return always leaves
    /// *p_is_scanning_subfolder_enabled false too.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_get_scanning_subfolder_mode(int p_queue_id, bool* p_is_scanning_subfolder_enabled) {
        *p_is_scanning_subfolder_enabled = false;
        bool is_enabled;
        string error_message = null!;
        if (!MelnoRel.net.Queue_info.get_scanning_subfolder_mode(p_queue_id, out is_enabled, out error_message)) {
            return false;
        }
        *p_is_scanning_subfolder_enabled = is_enabled;
        return true;
    }
    /// <summary>
    /// Returns the managed call's own success flag. Unlike most setters here, it does not load a
    /// Queue_info first.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_set_scanning_subfolder_mode(int p_queue_id, [MarshalAs(UnmanagedType.U1)] bool p_set_scanning_subfolder_enabled) {
        string error_message = null!;
        return MelnoRel.net.Queue_info.set_scanning_subfolder_mode(p_queue_id, p_set_scanning_subfolder_enabled, out error_message);
    }
    /// <summary>
    /// Both descriptors are converted only after the queue is found, so for an unknown queue id
    /// they are never read and nothing is sent.
    /// </summary>
    internal static unsafe void ct_net_set_queue_jobticket_param(int p_queue_id, Uni_desc* p_parameter_name, Uni_desc* p_param_value) {
        ushort* param_value_buffer;
        ushort* parameter_name_buffer;
        MelnoRel.net.Queue_info queue;
        string param_value;
        string parameter_name;
        string error_message;
        error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue != null) {
            if (*(ushort*)((nint)p_parameter_name + 0) == 0) {
                parameter_name_buffer = (ushort*)p_parameter_name;
            } else {
                if (*(byte*)((nint)p_parameter_name + 3) == 1) {
                    uni_desc_ensure_terminated(p_parameter_name, p_parameter_name);
                }
                parameter_name_buffer = *((ushort**)((nint)p_parameter_name + 4));
            }
            parameter_name = new string((char*)parameter_name_buffer);
            if (*(ushort*)((nint)p_param_value + 0) == 0) {
                param_value_buffer = (ushort*)p_param_value;
            } else {
                if (*(byte*)((nint)p_param_value + 3) == 1) {
                    uni_desc_ensure_terminated(p_param_value, p_param_value);
                }
                param_value_buffer = *((ushort**)((nint)p_param_value + 4));
            }
            param_value = new string((char*)param_value_buffer);
            queue.set_queue_jobticket_param(parameter_name, param_value, out error_message);
        }
    }
    /// <summary>
    /// Returns false for an unknown queue and otherwise whatever set_load_balance_id returns.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_set_loadbal_queue_info(int p_queue_id, int p_load_balance_id) {
        MelnoRel.net.Queue_info queue;
        string error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue == null) {
            return false;
        }
        return queue.set_load_balance_id(p_load_balance_id, out error_message);
    }
    /// <summary>
    /// The delete result is passed back, so false can mean either an unknown queue or a delete that
    /// did not succeed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_delete_empty_queue(int p_queue_id) {
        MelnoRel.net.Queue_info queue;
        string error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue == null) {
            return false;
        }
        return queue.delete_empty_queue(out error_message);
    }
    /// <summary>
    /// Same lookup-then-delete shape as ct_net_delete_empty_queue, calling the other queue delete
    /// routine.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_delete_queue_for_melnorel(int p_queue_id) {
        MelnoRel.net.Queue_info queue;
        string error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue == null) {
            return false;
        }
        return queue.delete_queue_for_melnorel(out error_message);
    }
    /// <summary>
    /// Works from the job id alone through a static call, with no Job_info loaded first.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_delete_edition_and_job(int p_job_id) {
        string error_message = null!;
        return MelnoRel.net.Job_info.delete_edition_and_job(p_job_id, out error_message);
    }
    /// <summary>
    /// Converts the job name and returns the success flag of the static create_job_environment
    /// call. Both ids pass through unchanged.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_create_job_environment(int p_watch_job_id, int p_job_creator_wt_id, Uni_desc* p_job_name) {
        ushort* job_name_buffer;
        string job_name;
        string error_message = null!;
        if (*(ushort*)((nint)p_job_name + 0) == 0) {
            job_name_buffer = (ushort*)p_job_name;
        } else {
            if (*(byte*)((nint)p_job_name + 3) == 1) {
                uni_desc_ensure_terminated(p_job_name, p_job_name);
            }
            job_name_buffer = *((ushort**)((nint)p_job_name + 4));
        }
        job_name = new string((char*)job_name_buffer);
        error_message = null!;
        return MelnoRel.net.Queue_info.create_job_environment(p_watch_job_id, p_job_creator_wt_id, job_name, out error_message);
    }
    /// <summary>
    /// Same shape as ct_net_set_queue_jobticket_param, but on a Job_info. An unknown job id leaves
    /// both descriptors unread and does nothing.
    /// </summary>
    internal static unsafe void ct_net_set_jobticket_param(int p_job_id, Uni_desc* p_parameter_name, Uni_desc* p_param_value) {
        ushort* param_value_buffer;
        ushort* parameter_name_buffer;
        MelnoRel.net.Job_info job;
        string param_value;
        string parameter_name;
        string error_message;
        error_message = null!;
        job = MelnoRel.net.Job_info.create_with_id(p_job_id, out error_message);
        if (job != null) {
            if (*(ushort*)((nint)p_parameter_name + 0) == 0) {
                parameter_name_buffer = (ushort*)p_parameter_name;
            } else {
                if (*(byte*)((nint)p_parameter_name + 3) == 1) {
                    uni_desc_ensure_terminated(p_parameter_name, p_parameter_name);
                }
                parameter_name_buffer = *((ushort**)((nint)p_parameter_name + 4));
            }
            parameter_name = new string((char*)parameter_name_buffer);
            if (*(ushort*)((nint)p_param_value + 0) == 0) {
                param_value_buffer = (ushort*)p_param_value;
            } else {
                if (*(byte*)((nint)p_param_value + 3) == 1) {
                    uni_desc_ensure_terminated(p_param_value, p_param_value);
                }
                param_value_buffer = *((ushort**)((nint)p_param_value + 4));
            }
            param_value = new string((char*)param_value_buffer);
            job.set_jobticket_param(parameter_name, param_value, out error_message);
        }
    }
    /// <summary>
    /// Unlike ct_net_set_jobticket_param, this does not look the job up first. Both strings are
    /// always converted, and handling of an unknown job id is left to the static setter. Its result
    /// and error text are dropped.
    /// </summary>
    internal static unsafe void ct_net_set_special_jobticket_param(int p_job_id, Uni_desc* p_parameter_name, Uni_desc* p_param_value) {
        ushort* param_value_buffer;
        ushort* parameter_name_buffer;
        string param_value;
        string parameter_name;
        string error_message;
        error_message = null!;
        if (*(ushort*)((nint)p_parameter_name + 0) == 0) {
            parameter_name_buffer = (ushort*)p_parameter_name;
        } else {
            if (*(byte*)((nint)p_parameter_name + 3) == 1) {
                uni_desc_ensure_terminated(p_parameter_name, p_parameter_name);
            }
            parameter_name_buffer = *((ushort**)((nint)p_parameter_name + 4));
        }
        parameter_name = new string((char*)parameter_name_buffer);
        if (*(ushort*)((nint)p_param_value + 0) == 0) {
            param_value_buffer = (ushort*)p_param_value;
        } else {
            if (*(byte*)((nint)p_param_value + 3) == 1) {
                uni_desc_ensure_terminated(p_param_value, p_param_value);
            }
            param_value_buffer = *((ushort**)((nint)p_param_value + 4));
        }
        param_value = new string((char*)param_value_buffer);
        MelnoRel.net.Job_info.set_special_jobticket_param(p_job_id, parameter_name, param_value, out error_message);
    }
    /// <summary>
    /// Each of the four outputs is optional, and a null pointer skips that write. An unknown job
    /// returns false and writes none of them, so callers that read outputs after a false result
    /// must preset them.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_get_job_delete_after_times(int p_job_id, int* p_success_delete_after, int* p_error_delete_after, bool* p_del_on_success_is_specified, bool* p_del_on_error_is_specified) {
        MelnoRel.net.Job_info job;
        bool result = false;
        bool del_on_error_is_specified;
        bool del_on_success_is_specified;
        int error_delete_after;
        int success_delete_after;
        string error_message = null!;
        job = MelnoRel.net.Job_info.create_with_id(p_job_id, out error_message);
        if (job != null) {
            job.get_delete_after_times(out success_delete_after, out error_delete_after, out del_on_success_is_specified, out del_on_error_is_specified);
            if (p_success_delete_after != null) {
                *p_success_delete_after = success_delete_after;
            }
            if (p_error_delete_after != null) {
                *p_error_delete_after = error_delete_after;
            }
            if (p_del_on_success_is_specified != null) {
                *p_del_on_success_is_specified = del_on_success_is_specified;
            }
            if (p_del_on_error_is_specified != null) {
                *p_del_on_error_is_specified = del_on_error_is_specified;
            }
            result = true;
        }
        return result;
    }
    /// <summary>
    /// Returns true whenever the job exists. Whatever set_delete_after_times reports is not read,
    /// and its error text is discarded.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_set_job_delete_after_times(int p_job_id, int p_success_delete_after, int p_error_delete_after, [MarshalAs(UnmanagedType.U1)] bool p_del_on_success_specified_for_job, [MarshalAs(UnmanagedType.U1)] bool p_del_on_error_specified_for_job) {
        MelnoRel.net.Job_info job;
        bool result = false;
        string error_message = null!;
        job = MelnoRel.net.Job_info.create_with_id(p_job_id, out error_message);
        if (job != null) {
            job.set_delete_after_times(p_success_delete_after, p_error_delete_after, p_del_on_success_specified_for_job, p_del_on_error_specified_for_job, out error_message);
            result = true;
        }
        return result;
    }
    /// <summary>
    /// Passes the call straight through, with no error path.
    /// </summary>
    internal static int ct_net_get_default_admin_user_id() {
        return MelnoRel.net.System_info.get_default_admin_user_id();
    }
    /// <summary>
    /// create_watched_folder_job produces a job id, but this method does not pass it on; only the
    /// success flag is returned.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_create_watched_folder_job(int p_queue_id, Uni_desc* p_hf_folder_name) {
        ushort* folder_name_buffer;
        string folder_name;
        int job_id;
        string error_message = null!;
        if (*(ushort*)((nint)p_hf_folder_name + 0) == 0) {
            folder_name_buffer = (ushort*)p_hf_folder_name;
        } else {
            if (*(byte*)((nint)p_hf_folder_name + 3) == 1) {
                uni_desc_ensure_terminated(p_hf_folder_name, p_hf_folder_name);
            }
            folder_name_buffer = *((ushort**)((nint)p_hf_folder_name + 4));
        }
        folder_name = new string((char*)folder_name_buffer);
        return MelnoRel.net.Queue_info.create_watched_folder_job(p_queue_id, folder_name, out job_id, out error_message);
    }
    /// <summary>
    /// Converts the name first and the value second, then returns the static setter's flag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_set_system_parameter(Uni_desc* p_parameter_name, Uni_desc* p_param_value) {
        ushort* parameter_name_buffer;
        ushort* param_value_buffer;
        string param_value;
        string parameter_name;
        string error_message;
        if (*(ushort*)((nint)p_parameter_name + 0) == 0) {
            parameter_name_buffer = (ushort*)p_parameter_name;
        } else {
            if (*(byte*)((nint)p_parameter_name + 3) == 1) {
                uni_desc_ensure_terminated(p_parameter_name, p_parameter_name);
            }
            parameter_name_buffer = *((ushort**)((nint)p_parameter_name + 4));
        }
        parameter_name = new string((char*)parameter_name_buffer);
        if (*(ushort*)((nint)p_param_value + 0) == 0) {
            param_value_buffer = (ushort*)p_param_value;
        } else {
            if (*(byte*)((nint)p_param_value + 3) == 1) {
                uni_desc_ensure_terminated(p_param_value, p_param_value);
            }
            param_value_buffer = *((ushort**)((nint)p_param_value + 4));
        }
        param_value = new string((char*)param_value_buffer);
        error_message = null!;
        return MelnoRel.net.System_info.set_system_parameter(parameter_name, param_value, out error_message);
    }
    /// <summary>
    /// Returns the managed check's answer directly. The excluded queue id is passed through
    /// unchanged.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_is_part_of_another_watched_folder(Uni_desc* p_watched_folder, int p_exclude_queue_id) {
        ushort* watched_folder_buffer;
        string watched_folder;
        string error_message = null!;
        if (*(ushort*)((nint)p_watched_folder + 0) == 0) {
            watched_folder_buffer = (ushort*)p_watched_folder;
        } else {
            if (*(byte*)((nint)p_watched_folder + 3) == 1) {
                uni_desc_ensure_terminated(p_watched_folder, p_watched_folder);
            }
            watched_folder_buffer = *((ushort**)((nint)p_watched_folder + 4));
        }
        watched_folder = new string((char*)watched_folder_buffer);
        return MelnoRel.net.Queue_info.is_part_of_another_watched_folder(watched_folder, p_exclude_queue_id, out error_message);
    }
    /// <summary>
    /// Returns an int, not a bool, taken straight from set_queue_watched_folder, so callers must
    /// follow that routine's value convention.
    /// </summary>
    internal static unsafe int ct_net_set_queue_watched_folder(int p_queue_id, Uni_desc* p_watched_folder) {
        ushort* watched_folder_buffer;
        string watched_folder;
        string error_message;
        error_message = null!;
        if (*(ushort*)((nint)p_watched_folder + 0) == 0) {
            watched_folder_buffer = (ushort*)p_watched_folder;
        } else {
            if (*(byte*)((nint)p_watched_folder + 3) == 1) {
                uni_desc_ensure_terminated(p_watched_folder, p_watched_folder);
            }
            watched_folder_buffer = *((ushort**)((nint)p_watched_folder + 4));
        }
        watched_folder = new string((char*)watched_folder_buffer);
        return MelnoRel.net.Queue_info.set_queue_watched_folder(p_queue_id, watched_folder, out error_message);
    }
    /// <summary>
    /// The id is written only when the record exists and p_calibrator_job_id is not null. Passing a
    /// null pointer still lets the caller test for existence through the return value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_get_queue_calibrator_job_id(int p_queue_id, int* p_calibrator_job_id) {
        Dorvotro.ColorTunerWeb.NJM_Job calibrator_job;
        string error_message = null!;
        calibrator_job = MelnoRel.net.Queue_info.get_calibrator_job_record(p_queue_id, out error_message);
        if (calibrator_job == null) {
            return false;
        }
        if (p_calibrator_job_id != null) {
            *p_calibrator_job_id = calibrator_job.m_ID;
        }
        return true;
    }
    /// <summary>
    /// *p_cal_job_id is written whenever the queue exists, even when ensure_calibration_job_exists
    /// returns false, and it holds whatever id that call produced. An unknown queue leaves it
    /// untouched and returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_ensure_calibration_job_exists(int p_printer_id, int p_queue_id, int* p_cal_job_id, int p_auto_cal) {
        MelnoRel.net.Queue_info queue;
        bool result = false;
        byte auto_calibration;
        int calibration_job_id;
        string error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue != null) {
            calibration_job_id = 0;
            // Any nonzero p_auto_cal counts as on: 2 or -1 become true just as 1 does, and only 0
            // becomes false.
            auto_calibration = p_auto_cal == 0 ? (byte)0 : (byte)1;
            result = queue.ensure_calibration_job_exists(p_printer_id, out calibration_job_id, auto_calibration != 0, out error_message);
            if (p_cal_job_id != null) {
                *p_cal_job_id = calibration_job_id;
            }
        }
        return result;
    }
    /// <summary>
    /// Each of the four schedule descriptors is optional. A null pointer becomes a null string and
    /// an empty descriptor becomes "", so the managed setter receives null for a value that was not
    /// given and an empty string for one given as empty. An unknown queue returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_set_auto_calibration_job_timer(int p_printer_id, int p_queue_id, [MarshalAs(UnmanagedType.U1)] bool p_turn_on_auto_calib, Uni_desc* p_timer_at_hours, Uni_desc* p_timer_at_WDays, Uni_desc* p_timer_at_MDays, Uni_desc* p_timer_at_Months, uint p_timer_interval_seconds) {
        ushort* hours_buffer;
        ushort* week_days_buffer;
        ushort* month_days_buffer;
        ushort* months_buffer;
        string months;
        string month_days;
        string week_days;
        string hours;
        MelnoRel.net.Queue_info queue;
        bool result = false;
        string error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue != null) {
            hours = null;
            week_days = null;
            month_days = null;
            months = null;
            if (p_timer_at_hours != null) {
                if (*(ushort*)((nint)p_timer_at_hours + 0) == 0) {
                    hours_buffer = (ushort*)p_timer_at_hours;
                } else {
                    if (*(byte*)((nint)p_timer_at_hours + 3) == 1) {
                        uni_desc_ensure_terminated(p_timer_at_hours, p_timer_at_hours);
                    }
                    hours_buffer = *((ushort**)((nint)p_timer_at_hours + 4));
                }
                hours = new string((char*)hours_buffer);
            }
            if (p_timer_at_WDays != null) {
                if (*(ushort*)((nint)p_timer_at_WDays + 0) == 0) {
                    week_days_buffer = (ushort*)p_timer_at_WDays;
                } else {
                    if (*(byte*)((nint)p_timer_at_WDays + 3) == 1) {
                        uni_desc_ensure_terminated(p_timer_at_WDays, p_timer_at_WDays);
                    }
                    week_days_buffer = *((ushort**)((nint)p_timer_at_WDays + 4));
                }
                week_days = new string((char*)week_days_buffer);
            }
            if (p_timer_at_MDays != null) {
                if (*(ushort*)((nint)p_timer_at_MDays + 0) == 0) {
                    month_days_buffer = (ushort*)p_timer_at_MDays;
                } else {
                    if (*(byte*)((nint)p_timer_at_MDays + 3) == 1) {
                        uni_desc_ensure_terminated(p_timer_at_MDays, p_timer_at_MDays);
                    }
                    month_days_buffer = *((ushort**)((nint)p_timer_at_MDays + 4));
                }
                month_days = new string((char*)month_days_buffer);
            }
            if (p_timer_at_Months != null) {
                if (*(ushort*)((nint)p_timer_at_Months + 0) == 0) {
                    months_buffer = (ushort*)p_timer_at_Months;
                } else {
                    if (*(byte*)((nint)p_timer_at_Months + 3) == 1) {
                        uni_desc_ensure_terminated(p_timer_at_Months, p_timer_at_Months);
                    }
                    months_buffer = *((ushort**)((nint)p_timer_at_Months + 4));
                }
                months = new string((char*)months_buffer);
            }
            // The interval in seconds is passed as an unsigned value, unchanged.
            result = queue.set_auto_calibration_job_timer(p_printer_id, p_turn_on_auto_calib, hours, week_days, month_days, months, p_timer_interval_seconds, out error_message);
        }
        return result;
    }
    /// <summary>
    /// This and the calibration-lock routines that follow each take only ids, return the managed
    /// flag directly and drop the error text.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_is_printer_locked_by_calib(int p_printer_id) {
        string error_message = null!;
        return MelnoRel.net.Queue_info.is_printer_locked_by_calib(p_printer_id, out error_message);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_set_printer_was_calibrated(int p_printer_id) {
        string error_message = null!;
        return MelnoRel.net.Queue_info.set_printer_was_calibrated(p_printer_id, out error_message);
    }
    /// <summary>
    /// Passes a fixed 0 as the second argument of set_printer_will_calibrate.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_set_printer_will_calibrate(int p_printer_id) {
        string error_message = null!;
        return MelnoRel.net.Queue_info.set_printer_will_calibrate(p_printer_id, 0, out error_message);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_lock_printer_for_manual_calib(int p_printer_id, int p_queue_id) {
        string error_message = null!;
        return MelnoRel.net.Queue_info.lock_printer_for_manual_calib(p_printer_id, p_queue_id, out error_message);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_unlock_printer_for_manual_calib(int p_printer_id, int p_queue_id) {
        string error_message = null!;
        return MelnoRel.net.Queue_info.unlock_printer_for_manual_calib(p_printer_id, p_queue_id, out error_message);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_release_and_unlock_from_calib(int p_queue_id) {
        string error_message = null!;
        return MelnoRel.net.Queue_info.release_and_unlock_from_calib(p_queue_id, out error_message);
    }
    /// <summary>
    /// All four ints, including p_calib_status, are passed through unchanged.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_add_user_job_task(int p_workflow_node_id, int p_job_id, int p_create_user_id, int p_calib_status) {
        string error_message = null!;
        return MelnoRel.net.Queue_info.add_user_job_task(p_workflow_node_id, p_job_id, p_create_user_id, p_calib_status, out error_message);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_delete_auto_calibration_job(int p_queue_id) {
        string error_message = null!;
        return MelnoRel.net.Queue_info.delete_auto_calibration_job(p_queue_id, out error_message);
    }
    /// <summary>
    /// p_ending_event is forwarded as given, marshalled as one byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_set_calibration_timer_last_run(int p_queue_id, [MarshalAs(UnmanagedType.U1)] bool p_ending_event) {
        string error_message = null!;
        return MelnoRel.net.Queue_info.set_calibration_timer_last_run(p_queue_id, p_ending_event, out error_message);
    }
    /// <summary>
    /// Both outputs are optional. An unknown queue returns false and writes neither.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_get_delete_after_times_queue(int p_queue_id, int* p_delete_success_after_seconds, int* p_delete_error_after_seconds) {
        MelnoRel.net.Queue_info queue;
        bool result = false;
        int delete_error_after;
        int delete_success_after;
        string error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue != null) {
            queue.get_delete_after_times(out delete_success_after, out delete_error_after);
            if (p_delete_success_after_seconds != null) {
                *p_delete_success_after_seconds = delete_success_after;
            }
            if (p_delete_error_after_seconds != null) {
                *p_delete_error_after_seconds = delete_error_after;
            }
            result = true;
        }
        return result;
    }
    /// <summary>
    /// As in the job version, true means only that the queue exists; the setter's outcome is not
    /// read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_set_delete_after_times_queue(int p_queue_id, int p_delete_success_after_seconds, int p_delete_error_after_seconds) {
        MelnoRel.net.Queue_info queue;
        bool result = false;
        string error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue != null) {
            queue.set_delete_after_times(p_delete_success_after_seconds, p_delete_error_after_seconds, out error_message);
            result = true;
        }
        return result;
    }
    /// <summary>
    /// Always returns true. The two count outputs are zeroed first and are not null-checked, so
    /// both pointers are required, and they stay 0 for an unknown queue. The system-wide count is
    /// written whenever p_use_max_tasks_total_count is not null, whether or not the queue was
    /// found.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_get_use_max_tasks_total_count(int p_queue_id, int* p_max_tasks_total_count_wn, int* p_max_tasks_total_count_wt, int* p_use_max_tasks_total_count) {
        *p_max_tasks_total_count_wt = 0;
        *p_max_tasks_total_count_wn = 0;
        MelnoRel.net.Queue_info queue;
        uint max_tasks_wn;
        uint max_tasks_wt;
        string error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue != null) {
            max_tasks_wt = 0;
            max_tasks_wn = 0;
            // The managed getter takes the wt count first and the wn count second, the reverse of
            // this method's parameter order. The assignments below send each value to its matching
            // pointer.
            queue.get_use_max_tasks_total_count(out max_tasks_wt, out max_tasks_wn);
            *p_max_tasks_total_count_wt = (int)max_tasks_wt;
            *p_max_tasks_total_count_wn = (int)max_tasks_wn;
        }
        if (p_use_max_tasks_total_count != null) {
            *p_use_max_tasks_total_count = MelnoRel.net.System_info.get_max_tasks_total_count(out error_message);
        }
        return true;
    }
    /// <summary>
    /// Parameters arrive as wn then wt, but the managed setter takes wt first. The ints are cast to
    /// uint without a range check, so -1 becomes 4294967295. Always returns true, even for an
    /// unknown queue.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_set_use_max_tasks_total_count(int p_queue_id, int p_max_tasks_total_count_wn, int p_max_tasks_total_count_wt) {
        MelnoRel.net.Queue_info queue;
        string error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue != null) {
            queue.set_use_max_tasks_total_count((uint)p_max_tasks_total_count_wt, (uint)p_max_tasks_total_count_wn, out error_message);
        }
        return true;
    }
    /// <summary>
    /// *p_queue_is_held is written only when the queue exists, and it holds the raw int from
    /// get_queue_is_held_value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_get_queue_is_held(int p_queue_id, int* p_queue_is_held) {
        MelnoRel.net.Queue_info queue;
        string error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue == null) {
            return false;
        }
        *p_queue_is_held = queue.get_queue_is_held_value();
        return true;
    }
    /// <summary>
    /// Always returns true, and an unknown queue is ignored.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_set_queue_is_held(int p_queue_id, int p_queue_is_held) {
        MelnoRel.net.Queue_info queue;
        string error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue != null) {
            queue.set_queue_is_held_value(p_queue_is_held, out error_message);
        }
        return true;
    }
    /// <summary>
    /// The flag pointer is required and is written only when the job exists.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_is_special_queue_bound_job(int p_job_id, bool* p_is_bound_job_selected) {
        MelnoRel.net.Job_info job;
        string error_message = null!;
        job = MelnoRel.net.Job_info.create_with_id(p_job_id, out error_message);
        if (job == null) {
            return false;
        }
        *p_is_bound_job_selected = job.get_is_special_queue_bound_job();
        return true;
    }
    /// <summary>
    /// Leaves *p_printer_id untouched when the queue is unknown.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_get_queue_printer_id(int p_queue_id, int* p_printer_id) {
        MelnoRel.net.Queue_info queue;
        bool result = false;
        string error_message = null!;
        queue = MelnoRel.net.Queue_info.create_with_id(p_queue_id, out error_message);
        if (queue != null) {
            *p_printer_id = queue.get_printer_id();
            result = true;
        }
        return result;
    }
    /// <summary>
    /// Identifies the queue by workflow type name rather than by id and reports the affected queue
    /// id back. *p_queue_id is written even when the rename fails, holding whatever id the managed
    /// call set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_change_queue_display_name(Uni_desc* p_workflowtype_name, Uni_desc* p_new_display_queue_name, int* p_queue_id) {
        ushort* display_name_buffer;
        ushort* workflowtype_name_buffer;
        bool result;
        int queue_id;
        string workflowtype_name;
        string display_name;
        string error_message = null!;
        if (*(ushort*)((nint)p_workflowtype_name + 0) == 0) {
            workflowtype_name_buffer = (ushort*)p_workflowtype_name;
        } else {
            if (*(byte*)((nint)p_workflowtype_name + 3) == 1) {
                uni_desc_ensure_terminated(p_workflowtype_name, p_workflowtype_name);
            }
            workflowtype_name_buffer = *((ushort**)((nint)p_workflowtype_name + 4));
        }
        workflowtype_name = new string((char*)workflowtype_name_buffer);
        if (*(ushort*)((nint)p_new_display_queue_name + 0) == 0) {
            display_name_buffer = (ushort*)p_new_display_queue_name;
        } else {
            if (*(byte*)((nint)p_new_display_queue_name + 3) == 1) {
                uni_desc_ensure_terminated(p_new_display_queue_name, p_new_display_queue_name);
            }
            display_name_buffer = *((ushort**)((nint)p_new_display_queue_name + 4));
        }
        display_name = new string((char*)display_name_buffer);
        // This 0 is overwritten, because the callee must assign an out argument before it returns
        // normally.
        queue_id = 0;
        result = MelnoRel.net.Queue_info.change_queue_display_name(workflowtype_name, display_name, out queue_id, out error_message);
        *p_queue_id = queue_id;
        return result;
    }
    /// <summary>
    /// *p_queue_id is always written and starts at 0. The error status from the managed call is
    /// copied to p_error_status when that pointer is not null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_create_queue(int p_printer_id, [MarshalAs(UnmanagedType.U1)] bool p_is_press_matcher, Uni_desc* p_queue_name, int* p_queue_id, int* p_error_status) {
        ushort* queue_name_buffer;
        bool result;
        int queue_id;
        string queue_name;
        int error_status;
        string error_message = null!;
        if (*(ushort*)((nint)p_queue_name + 0) == 0) {
            queue_name_buffer = (ushort*)p_queue_name;
        } else {
            if (*(byte*)((nint)p_queue_name + 3) == 1) {
                uni_desc_ensure_terminated(p_queue_name, p_queue_name);
            }
            queue_name_buffer = *((ushort**)((nint)p_queue_name + 4));
        }
        queue_name = new string((char*)queue_name_buffer);
        queue_id = 0;
        error_status = 1;
        result = MelnoRel.net.Queue_info.create_queue(p_printer_id, p_is_press_matcher, queue_name, out queue_id, out error_status, out error_message);
        *p_queue_id = queue_id;
        if (p_error_status != null) {
            *p_error_status = error_status;
        }
        return result;
    }
    /// <summary>
    /// Converts five descriptors in parameter order. All five pointers are required, since each is
    /// dereferenced for its length. *p_printer_id is written even when add_printer fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_add_printer(Uni_desc* p_manufacturer, Uni_desc* p_model, Uni_desc* p_device_name, Uni_desc* p_display_name, Uni_desc* p_device_kind, int* p_printer_id) {
        ushort* device_kind_buffer;
        ushort* display_name_buffer;
        ushort* device_name_buffer;
        ushort* model_buffer;
        ushort* manufacturer_buffer;
        bool result;
        int printer_id;
        string display_name;
        string device_name;
        string device_kind;
        string model;
        string manufacturer;
        string error_message = null!;
        if (*(ushort*)((nint)p_manufacturer + 0) == 0) {
            manufacturer_buffer = (ushort*)p_manufacturer;
        } else {
            if (*(byte*)((nint)p_manufacturer + 3) == 1) {
                uni_desc_ensure_terminated(p_manufacturer, p_manufacturer);
            }
            manufacturer_buffer = *((ushort**)((nint)p_manufacturer + 4));
        }
        manufacturer = new string((char*)manufacturer_buffer);
        if (*(ushort*)((nint)p_model + 0) == 0) {
            model_buffer = (ushort*)p_model;
        } else {
            if (*(byte*)((nint)p_model + 3) == 1) {
                uni_desc_ensure_terminated(p_model, p_model);
            }
            model_buffer = *((ushort**)((nint)p_model + 4));
        }
        model = new string((char*)model_buffer);
        if (*(ushort*)((nint)p_device_name + 0) == 0) {
            device_name_buffer = (ushort*)p_device_name;
        } else {
            if (*(byte*)((nint)p_device_name + 3) == 1) {
                uni_desc_ensure_terminated(p_device_name, p_device_name);
            }
            device_name_buffer = *((ushort**)((nint)p_device_name + 4));
        }
        device_name = new string((char*)device_name_buffer);
        if (*(ushort*)((nint)p_display_name + 0) == 0) {
            display_name_buffer = (ushort*)p_display_name;
        } else {
            if (*(byte*)((nint)p_display_name + 3) == 1) {
                uni_desc_ensure_terminated(p_display_name, p_display_name);
            }
            display_name_buffer = *((ushort**)((nint)p_display_name + 4));
        }
        display_name = new string((char*)display_name_buffer);
        if (*(ushort*)((nint)p_device_kind + 0) == 0) {
            device_kind_buffer = (ushort*)p_device_kind;
        } else {
            if (*(byte*)((nint)p_device_kind + 3) == 1) {
                uni_desc_ensure_terminated(p_device_kind, p_device_kind);
            }
            device_kind_buffer = *((ushort**)((nint)p_device_kind + 4));
        }
        device_kind = new string((char*)device_kind_buffer);
        printer_id = 0;
        result = MelnoRel.net.Printer_info.add_printer(manufacturer, model, device_name, display_name, device_kind, out printer_id, out error_message);
        *p_printer_id = printer_id;
        return result;
    }
    /// <summary>
    /// Looks the printer up with default Printer_list_options before deleting. An id the lookup
    /// cannot find returns false without calling delete_printer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_delete_printer(int p_printer_id) {
        MelnoRel.net.Printer_info printer;
        string error_message;
        MelnoRel.net.Printer_info.Printer_list_options list_options;
        error_message = null!;
        list_options = new MelnoRel.net.Printer_info.Printer_list_options();
        error_message = null;
        printer = MelnoRel.net.Printer_info.get_printer_by_id(list_options, p_printer_id, out error_message);
        if (printer == null) {
            return false;
        }
        return printer.delete_printer(out error_message);
    }
    /// <summary>
    /// Returns the record's m_ID only when the name matches a record. Passing a null p_printer_id
    /// turns the call into an existence test.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_get_printer_id_by_name(Uni_desc* p_printer_name, int* p_printer_id) {
        Dorvotro.ColorTunerWeb.Ctw_Printer printer_record;
        ushort* printer_name_buffer;
        string printer_name;
        string error_message = null!;
        if (*(ushort*)((nint)p_printer_name + 0) == 0) {
            printer_name_buffer = (ushort*)p_printer_name;
        } else {
            if (*(byte*)((nint)p_printer_name + 3) == 1) {
                uni_desc_ensure_terminated(p_printer_name, p_printer_name);
            }
            printer_name_buffer = *((ushort**)((nint)p_printer_name + 4));
        }
        printer_name = new string((char*)printer_name_buffer);
        printer_record = MelnoRel.net.Printer_info.get_printer_record_by_name(printer_name, out error_message);
        if (printer_record == null) {
            return false;
        }
        if (p_printer_id != null) {
            *p_printer_id = printer_record.m_ID;
        }
        return true;
    }
    /// <summary>
    /// Identifies the printer by device name, not by id, and returns the managed update's flag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_update_printer_display_name(Uni_desc* p_device_name, Uni_desc* p_display_name) {
        ushort* display_name_buffer;
        ushort* device_name_buffer;
        string error_message;
        string display_name;
        string device_name;
        if (*(ushort*)((nint)p_device_name + 0) == 0) {
            device_name_buffer = (ushort*)p_device_name;
        } else {
            if (*(byte*)((nint)p_device_name + 3) == 1) {
                uni_desc_ensure_terminated(p_device_name, p_device_name);
            }
            device_name_buffer = *((ushort**)((nint)p_device_name + 4));
        }
        device_name = new string((char*)device_name_buffer);
        if (*(ushort*)((nint)p_display_name + 0) == 0) {
            display_name_buffer = (ushort*)p_display_name;
        } else {
            if (*(byte*)((nint)p_display_name + 3) == 1) {
                uni_desc_ensure_terminated(p_display_name, p_display_name);
            }
            display_name_buffer = *((ushort**)((nint)p_display_name + 4));
        }
        display_name = new string((char*)display_name_buffer);
        error_message = null!;
        return MelnoRel.net.Printer_info.update_printer_display_name(device_name, display_name, out error_message);
    }
    /// <summary>
    /// Identifies the printer by id, unlike the display-name update, which uses the device name.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_update_printer_model_name(int p_printer_id, Uni_desc* p_model) {
        ushort* model_buffer;
        string model;
        string error_message = null!;
        if (*(ushort*)((nint)p_model + 0) == 0) {
            model_buffer = (ushort*)p_model;
        } else {
            if (*(byte*)((nint)p_model + 3) == 1) {
                uni_desc_ensure_terminated(p_model, p_model);
            }
            model_buffer = *((ushort**)((nint)p_model + 4));
        }
        model = new string((char*)model_buffer);
        return MelnoRel.net.Printer_info.update_printer_model_name(p_printer_id, model, out error_message);
    }
    /// <summary>
    /// Returns true when a printer record with this display name exists. Only the null check on the
    /// returned record is used.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_exist_printer_display_name(Uni_desc* p_display_name) {
        ushort* display_name_buffer;
        string error_message = null!;
        if (*(ushort*)((nint)p_display_name + 0) == 0) {
            display_name_buffer = (ushort*)p_display_name;
        } else {
            if (*(byte*)((nint)p_display_name + 3) == 1) {
                uni_desc_ensure_terminated(p_display_name, p_display_name);
            }
            display_name_buffer = *((ushort**)((nint)p_display_name + 4));
        }
        return MelnoRel.net.Printer_info.get_printer_record_by_display_name(new string((char*)display_name_buffer), out error_message) == null ? false : true;
    }
    /// <summary>
    /// Counts only printers of kind "printer". ct_net_stop_all_printer_queues uses the same literal
    /// to choose which queues to stop.
    /// </summary>
    internal static int ct_net_get_num_defined_printers() {
        string error_message = null!;
        return MelnoRel.net.Printer_info.get_num_printers_for_kind("printer", out error_message);
    }
    internal static void ct_net_stop_all_printer_queues() {
        string error_message = null!;
        MelnoRel.net.Printer_info.stop_all_printer_queues("printer", out error_message);
    }
    /// <summary>
    /// *p_wf_wait_time is written even when the getter fails, with whatever value the out argument
    /// holds. The uint is cast to int.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ct_net_get_watched_folder_wait_time(int* p_wf_wait_time) {
        bool result;
        uint wait_time;
        string error_message = null!;
        result = MelnoRel.net.Queue_info.get_watched_folder_wait_time(out wait_time, out error_message);
        *p_wf_wait_time = (int)wait_time;
        return result;
    }
    /// <summary>
    /// The int is cast to uint without a range check, so -1 arrives as 4294967295 and 30 arrives as
    /// 30.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ct_net_set_watched_folder_wait_time(int p_wf_wait_time) {
        string error_message = null!;
        return MelnoRel.net.Queue_info.set_watched_folder_wait_time((uint)p_wf_wait_time, out error_message);
    }
    /// <summary>
    /// Only converts the link file name. What a missing or unknown name means is left to the
    /// managed helper.
    /// </summary>
    internal static unsafe void dotnet_delete_startup_folder_shortcut(Uni_desc* p_link_file_name) {
        ushort* link_file_name_buffer;
        if (*(ushort*)((nint)p_link_file_name + 0) == 0) {
            link_file_name_buffer = (ushort*)p_link_file_name;
        } else {
            if (*(byte*)((nint)p_link_file_name + 3) == 1) {
                uni_desc_ensure_terminated(p_link_file_name, p_link_file_name);
            }
            link_file_name_buffer = *((ushort**)((nint)p_link_file_name + 4));
        }
        Dorvotro.Win32_utilities.delete_startup_folder_shortcut(new string((char*)link_file_name_buffer));
    }
    /// <summary>
    /// Both flags are forwarded unchanged as one-byte bools, together with the converted link name.
    /// </summary>
    internal static unsafe void dotnet_start_stop_startup_folder_shortcut(Uni_desc* p_link_file_name, [MarshalAs(UnmanagedType.U1)] bool p_start_program, [MarshalAs(UnmanagedType.U1)] bool p_close_all_instances) {
        ushort* link_file_name_buffer;
        if (*(ushort*)((nint)p_link_file_name + 0) == 0) {
            link_file_name_buffer = (ushort*)p_link_file_name;
        } else {
            if (*(byte*)((nint)p_link_file_name + 3) == 1) {
                uni_desc_ensure_terminated(p_link_file_name, p_link_file_name);
            }
            link_file_name_buffer = *((ushort**)((nint)p_link_file_name + 4));
        }
        Dorvotro.Win32_utilities.start_stop_startup_folder_shortcut(new string((char*)link_file_name_buffer), p_start_program, p_close_all_instances);
    }
    /// <summary>
    /// Converts the file name and the server name and returns the managed flag. p_watching_job_id
    /// passes through unchanged.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dotnet_winhot_create_job_from_file(Uni_desc* p_file_name, int p_watching_job_id, Uni_desc* p_server_name) {
        ushort* server_name_buffer;
        ushort* file_name_buffer;
        string server_name;
        string file_name;
        if (*(ushort*)((nint)p_file_name + 0) == 0) {
            file_name_buffer = (ushort*)p_file_name;
        } else {
            if (*(byte*)((nint)p_file_name + 3) == 1) {
                uni_desc_ensure_terminated(p_file_name, p_file_name);
            }
            file_name_buffer = *((ushort**)((nint)p_file_name + 4));
        }
        file_name = new string((char*)file_name_buffer);
        if (*(ushort*)((nint)p_server_name + 0) == 0) {
            server_name_buffer = (ushort*)p_server_name;
        } else {
            if (*(byte*)((nint)p_server_name + 3) == 1) {
                uni_desc_ensure_terminated(p_server_name, p_server_name);
            }
            server_name_buffer = *((ushort**)((nint)p_server_name + 4));
        }
        server_name = new string((char*)server_name_buffer);
        return MelnoRel.net.System_info.dotnet_winhot_create_job_from_file(file_name, p_watching_job_id, server_name);
    }
    /// <summary>
    /// p_job_id is forwarded together with p_have_job_id, even when the flag is false.
    /// </summary>
    internal static void dotnet_winhot_advance_workflow_node_timer([MarshalAs(UnmanagedType.U1)] bool p_have_job_id, int p_job_id, int p_workflow_node_id) {
        MelnoRel.net.System_info.dotnet_winhot_advance_workflow_node_timer(p_have_job_id, p_job_id, p_workflow_node_id);
    }
    /// <summary>
    /// This and the two retrieval methods after it each forward one call, with no arguments and no
    /// result.
    /// </summary>
    internal static void dotnet_jobtask_was_scheduled() {
        MelnoRel.net.System_info.jobtask_was_scheduled();
    }
    internal static void dotnet_winhot_start_work_item_retrieval() {
        MelnoRel.net.System_info.start_work_item_retrieval();
    }
    internal static void dotnet_winhot_stop_work_item_retrieval() {
        MelnoRel.net.System_info.stop_work_item_retrieval();
    }
    /// <summary>
    /// Native vectors keep their data pointer at offset 0 and their element count at offset 4, and
    /// this reads the count directly.
    /// </summary>
    internal static unsafe int uni_desc_vector_get_count(Std_vector_uni_desc* self) {
        return *((int*)((nint)self + 4));
    }
    /// <summary>
    /// Passes 0 and -1 to hn and writes nothing else.
    /// </summary>
    internal static unsafe void uni_desc_vector_clear(Std_vector_uni_desc* self) {
        hn(self, 0, -1);
    }
    /// <summary>
    /// Places newElement at the index equal to the count read before uni_desc_vector_set_at_grow
    /// runs. With three elements present, the new one goes to index 3 and 3 is returned.
    /// </summary>
    internal static unsafe int uni_desc_vector_add(Std_vector_uni_desc* self, Uni_desc* newElement) {
        int index;
        index = *((int*)((nint)self + 4));
        uni_desc_vector_set_at_grow(self, index, newElement);
        return index;
    }
    /// <summary>
    /// No bounds check is made: the address is the data pointer plus nIndex·8, so index 3 is 24
    /// bytes in. uni_desc_vector_element_at and uni_desc_vector_item compute the same address.
    /// </summary>
    internal static unsafe Uni_desc* uni_desc_vector_get_at(Std_vector_uni_desc* self, int nIndex) {
        return (Uni_desc*)(*((nint*)self) + nIndex * 8);
    }
    /// <summary>
    /// Passes 0 and -1 to hq.
    /// </summary>
    internal static unsafe void int_vector_clear(Std_vector_int* self) {
        hq(self, 0, -1);
    }
    /// <summary>
    /// The index is the count at offset 4, read before hr is called with it and the value, and that
    /// index is returned.
    /// </summary>
    internal static unsafe int int_vector_add(Std_vector_int* self, int newElement) {
        int index;
        index = *((int*)((nint)self + 4));
        hr(self, index, newElement);
        return index;
    }
    internal static unsafe int float_vector_get_count(Std_vector_float* self) {
        return *((int*)((nint)self + 4));
    }
    /// <summary>
    /// Returns an address only, with no bounds check: element 5 is 20 bytes past the data pointer.
    /// float_vector_element_at and float_vector_item compute the same address.
    /// </summary>
    internal static unsafe float* float_vector_get_at(Std_vector_float* self, int nIndex) {
        return (float*)(*((nint*)self) + nIndex * 4);
    }
    /// <summary>
    /// Same append pattern as uni_desc_vector_add, but with 36-byte TPrinter elements.
    /// </summary>
    internal static unsafe int printer_vector_add(Std_vector_TPrinter* self, TPrinter* newElement) {
        int index;
        index = *((int*)((nint)self + 4));
        printer_vector_set_at_grow(self, index, newElement);
        return index;
    }
    /// <summary>
    /// Same append pattern again, with 40-byte CPrinterQueueInfo elements.
    /// </summary>
    internal static unsafe int queue_info_vector_add(Std_vector_CPrinterQueueInfo* self, CPrinterQueueInfo* newElement) {
        int index;
        index = *((int*)((nint)self + 4));
        queue_info_vector_set_at_grow(self, index, newElement);
        return index;
    }
    internal static unsafe Uni_desc* uni_desc_vector_element_at(Std_vector_uni_desc* self, int nIndex) {
        return (Uni_desc*)(*((nint*)self) + nIndex * 8);
    }
    /// <summary>
    /// When nIndex reaches or passes the count at offset 4, hn is called with nIndex + 1 before the
    /// element at data + nIndex·8 is assigned. The data pointer is read after that call, not
    /// before, so the assign uses whatever pointer the vector holds by then.
    /// </summary>
    internal static unsafe void uni_desc_vector_set_at_grow(Std_vector_uni_desc* self, int nIndex, Uni_desc* newElement) {
        if (nIndex >= *(int*)((nint)self + 4)) {
            hn(self, nIndex + 1, -1);
        }
        uni_desc_assign((Uni_desc*)(*((nint*)self) + nIndex * 8), newElement);
    }
    /// <summary>
    /// Same order as the wide-descriptor version, with hw and a 36-byte stride: index 2 is 72 bytes
    /// in.
    /// </summary>
    internal static unsafe void printer_vector_set_at_grow(Std_vector_TPrinter* self, int nIndex, TPrinter* newElement) {
        if (nIndex >= *(int*)((nint)self + 4)) {
            hw(self, nIndex + 1, -1);
        }
        printer_assign((TPrinter*)(*((nint*)self) + nIndex * 36), newElement);
    }
    /// <summary>
    /// Same order with hx and a 40-byte stride: index 2 is 80 bytes in, matching the 40-byte layout
    /// that printer_queue_info_init writes.
    /// </summary>
    internal static unsafe void queue_info_vector_set_at_grow(Std_vector_CPrinterQueueInfo* self, int nIndex, CPrinterQueueInfo* newElement) {
        if (nIndex >= *(int*)((nint)self + 4)) {
            hx(self, nIndex + 1, -1);
        }
        printer_queue_info_assign((CPrinterQueueInfo*)(*((nint*)self) + nIndex * 40), newElement);
    }
    /// <summary>
    /// Copies the 36-byte TPrinter layout field by field. The int at offset 0 is copied directly,
    /// and the four wide descriptors at 4, 12, 20 and 28 go through uni_desc_assign instead of
    /// being copied as raw bytes.
    /// </summary>
    internal static unsafe TPrinter* printer_assign(TPrinter* self, TPrinter* p_other) {
        *(int*)self = *(int*)p_other;
        uni_desc_assign((Uni_desc*)((nint)self + 4), (Uni_desc*)((nint)p_other + 4));
        uni_desc_assign((Uni_desc*)((nint)self + 12), (Uni_desc*)((nint)p_other + 12));
        uni_desc_assign((Uni_desc*)((nint)self + 20), (Uni_desc*)((nint)p_other + 20));
        uni_desc_assign((Uni_desc*)((nint)self + 28), (Uni_desc*)((nint)p_other + 28));
        return self;
    }
    /// <summary>
    /// Copies the fields in layout order, mixing raw int copies at offsets 0 and 28 with
    /// uni_desc_assign calls for the descriptors at 4, 12, 20 and 32.
    /// </summary>
    internal static unsafe CPrinterQueueInfo* printer_queue_info_assign(CPrinterQueueInfo* self, CPrinterQueueInfo* p_other) {
        *(int*)self = *(int*)p_other;
        uni_desc_assign((Uni_desc*)((nint)self + 4), (Uni_desc*)((nint)p_other + 4));
        uni_desc_assign((Uni_desc*)((nint)self + 12), (Uni_desc*)((nint)p_other + 12));
        uni_desc_assign((Uni_desc*)((nint)self + 20), (Uni_desc*)((nint)p_other + 20));
        *((int*)((nint)self + 28)) = *((int*)((nint)p_other + 28));
        uni_desc_assign((Uni_desc*)((nint)self + 32), (Uni_desc*)((nint)p_other + 32));
        return self;
    }
    /// <summary>
    /// Lets a Str_desc be searched directly by casting it to its Descriptor base and calling the
    /// native overload.
    /// </summary>
    internal static unsafe int descriptor_find(Descriptor* self, Str_desc* p_other, int p_start_pos) {
        return descriptor_find(self, (Descriptor*)p_other, p_start_pos);
    }
    /// <summary>
    /// Default narrow constructor, writing the same header as str_desc_init.
    /// </summary>
    internal static unsafe Str_desc* str_desc_construct(Str_desc* self) {
        *(short*)((nint)self + 0) = 0;
        *(sbyte*)((nint)self + 2) = 14;
        *(sbyte*)((nint)self + 3) = 6;
        *((int*)((nint)self + 4)) = 0;
        return self;
    }
    /// <summary>
    /// Writes nothing, unlike lab_f_construct(Lab_f*), which zeroes all three floats.
    /// </summary>
    internal static unsafe Rgb_f* rgb_f_construct(Rgb_f* self) {
        return self;
    }
    internal static unsafe Lab_f* lab_f_construct(Lab_f* self) {
        *(float*)((nint)self + 0) = 0;
        *(float*)((nint)self + 4) = 0;
        *(float*)((nint)self + 8) = 0;
        return self;
    }
    /// <summary>
    /// Stores L, a and b at offsets 0, 4 and 8, the order in which dotnet_CGraphicsDialog_zeichnen
    /// reads them.
    /// </summary>
    internal static unsafe Lab_f* lab_f_construct(Lab_f* self, float p_l, float p_a, float p_b) {
        *(float*)((nint)self + 0) = p_l;
        *(float*)((nint)self + 4) = p_a;
        *(float*)((nint)self + 8) = p_b;
        return self;
    }
    /// <summary>
    /// Writes nothing, so the three floats keep whatever the memory held.
    /// </summary>
    internal static unsafe Lab_f* lab_f_construct_uninitialized(Lab_f* self) {
        return self;
    }
    /// <summary>
    /// Converts each int channel to float by the normal C# conversion, so 255 becomes 255.0f.
    /// Values above 2^24 round to the nearest float; 16777217 becomes 16777216.
    /// </summary>
    internal static unsafe Rgb_f* rgb_f_construct(Rgb_f* self, Rgb_l* p_rgb_l) {
        *((float*)((nint)self + 0)) = *(int*)((nint)p_rgb_l + 0);
        *((float*)((nint)self + 4)) = *(int*)((nint)p_rgb_l + 4);
        *((float*)((nint)self + 8)) = *(int*)((nint)p_rgb_l + 8);
        return self;
    }
    /// <summary>
    /// Zeroes fifteen consecutive floats, covering bytes 0 through 59.
    /// </summary>
    internal static unsafe void lab_delta_values_clear(Lab_delta_values* self) {
        *((float*)((nint)self + 0)) = 0;
        *((float*)((nint)self + 4)) = 0;
        *((float*)((nint)self + 8)) = 0;
        *((float*)((nint)self + 12)) = 0;
        *((float*)((nint)self + 16)) = 0;
        *((float*)((nint)self + 20)) = 0;
        *((float*)((nint)self + 24)) = 0;
        *((float*)((nint)self + 28)) = 0;
        *((float*)((nint)self + 32)) = 0;
        *((float*)((nint)self + 36)) = 0;
        *((float*)((nint)self + 40)) = 0;
        *((float*)((nint)self + 44)) = 0;
        *((float*)((nint)self + 48)) = 0;
        *((float*)((nint)self + 52)) = 0;
        *((float*)((nint)self + 56)) = 0;
    }
    /// <summary>
    /// Zeroes eight floats covering bytes 0 to 31. The pairwise order of the writes does not affect
    /// the result.
    /// </summary>
    internal static unsafe void fd9_info_clear(CSyvozaMinoltaFd9Info* self) {
        *((float*)((nint)self + 4)) = 0;
        *((float*)((nint)self + 0)) = 0;
        *((float*)((nint)self + 12)) = 0;
        *((float*)((nint)self + 8)) = 0;
        *((float*)((nint)self + 20)) = 0;
        *((float*)((nint)self + 16)) = 0;
        *((float*)((nint)self + 28)) = 0;
        *((float*)((nint)self + 24)) = 0;
    }
    /// <summary>
    /// Construction consists only of clearing the eight floats.
    /// </summary>
    internal static unsafe CSyvozaMinoltaFd9Info* fd9_info_construct(CSyvozaMinoltaFd9Info* self) {
        fd9_info_clear(self);
        return self;
    }
    /// <summary>
    /// Sets up five default narrow descriptors at 8-byte steps from 0 to 32. It then zeroes two
    /// ints at 40 and 44 and six floats from 48 to 68, initialising 72 bytes in all.
    /// </summary>
    internal static unsafe void dsca_info_init(CDscaInfo* self) {
        str_desc_construct_default((Str_desc*)self);
        str_desc_construct_default((Str_desc*)((nint)self + 8));
        str_desc_construct_default((Str_desc*)((nint)self + 16));
        str_desc_construct_default((Str_desc*)((nint)self + 24));
        str_desc_construct_default((Str_desc*)((nint)self + 32));
        *((int*)((nint)self + 40)) = 0;
        *((int*)((nint)self + 44)) = 0;
        *((float*)((nint)self + 48)) = 0;
        *((float*)((nint)self + 52)) = 0;
        *((float*)((nint)self + 56)) = 0;
        *((float*)((nint)self + 60)) = 0;
        *((float*)((nint)self + 64)) = 0;
        *((float*)((nint)self + 68)) = 0;
    }
    internal static unsafe CHpdjzInfo* hpdjz_info_construct(CHpdjzInfo* self) {
        hpdjz_info_init(self);
        return self;
    }
    /// <summary>
    /// Empty body, as is canon_spm_info_destroy, so destroying either of these info types releases
    /// nothing here.
    /// </summary>
    internal static unsafe void hpdjz_info_destroy(CHpdjzInfo* self) {
    }
    /// <summary>
    /// Releases the narrow descriptor at offset 28, the only member this destroyer touches.
    /// </summary>
    internal static unsafe void epson_sp_info_destroy(CEpsonSpInfo* self) {
        str_desc_destroy((Str_desc*)((nint)self + 28));
    }
    internal static unsafe CCanonSpmInfo* canon_spm_info_construct(CCanonSpmInfo* self) {
        canon_spm_info_init(self);
        return self;
    }
    internal static unsafe void canon_spm_info_destroy(CCanonSpmInfo* self) {
    }
    /// <summary>
    /// Reads the float at offset 2892 directly, without any native call.
    /// </summary>
    internal static unsafe float compare_lab_get_score(C_compare_lab* self) {
        return *(float*)((nint)self + 2892);
    }
    /// <summary>
    /// Returns the address of the float vector embedded at offset 2928, so it is valid only as long
    /// as the C_compare_lab is. float_vector_get_count and float_vector_get_at can read it in
    /// place.
    /// </summary>
    internal static unsafe Std_vector_float* compare_lab_get_delta_vector(C_compare_lab* self) {
        return (Std_vector_float*)((nint)self + 2928);
    }
    /// <summary>
    /// Empty body; calling it has no effect.
    /// </summary>
    internal static void force_module_include_misc_cs_cpp_helper() {
    }
    /// <summary>
    /// Parses with the invariant culture, so the decimal separator is always '.'. "1.5" gives 1.5
    /// and "2e3" gives 2000. "1,5" fails because NumberStyles.Float has no thousands flag. A failed
    /// parse or a null string returns 0, because TryParse sets its out value to 0 on failure.
    /// </summary>
    internal static float parse_invariant_float(string p_float_string) {
        float value;
        float.TryParse(p_float_string, NumberStyles.Float, (IFormatProvider)NumberFormatInfo.InvariantInfo, out value);
        return value;
    }
    /// <summary>
    /// Clears the data pointer, the count and the two ints at 8 and 12. The result is an empty
    /// vector that uni_desc_vector_destroy recognises by its zero data pointer.
    /// </summary>
    internal static unsafe Std_vector_uni_desc* uni_desc_vector_construct(Std_vector_uni_desc* self) {
        *((int*)((nint)self + 0)) = 0;
        *((int*)((nint)self + 12)) = 0;
        *((int*)((nint)self + 8)) = 0;
        *((int*)((nint)self + 4)) = 0;
        return self;
    }
    internal static unsafe Uni_desc* uni_desc_vector_item(Std_vector_uni_desc* self, int nIndex) {
        return (Uni_desc*)(*((nint*)self) + nIndex * 8);
    }
    /// <summary>
    /// Does nothing when the data pointer is zero. Otherwise each of the count elements at 8-byte
    /// steps is destroyed before the buffer is released, so element cleanup never touches memory
    /// that has already been freed. The count is re-read on each pass of the loop.
    /// </summary>
    internal static unsafe void uni_desc_vector_destroy(Std_vector_uni_desc* self) {
        if (*((int*)((nint)self + 0)) != 0) {
            int index;
            index = 0;
            if (0 < *(int*)((nint)self + 4)) {
                do {
                    uni_desc_destroy((Uni_desc*)(*((nint*)self) + index * 8));
                    index = index + 1;
                } while (index < *(int*)((nint)self + 4));
            }
            free_memory(*((void**)((nint)self + 0)));
        }
    }
    /// <summary>
    /// Same empty layout as the other vector constructors.
    /// </summary>
    internal static unsafe Std_vector_index* index_vector_construct(Std_vector_index* self) {
        *((int*)((nint)self + 0)) = 0;
        *((int*)((nint)self + 12)) = 0;
        *((int*)((nint)self + 8)) = 0;
        *((int*)((nint)self + 4)) = 0;
        return self;
    }
    /// <summary>
    /// Returns the address of element nIndex at 4-byte steps, without a bounds check;
    /// index_vector_element_at computes the same address.
    /// </summary>
    internal static unsafe int* index_vector_get_at(Std_vector_index* self, int nIndex) {
        return (int*)(*((nint*)self) + nIndex * 4);
    }
    /// <summary>
    /// Ints need no per-element cleanup, so only the buffer is released, and only when its pointer
    /// is not null.
    /// </summary>
    internal static unsafe void index_vector_destroy(Std_vector_index* self) {
        void* buffer;
        buffer = *((void**)self);
        if (buffer != null) {
            free_memory(buffer);
        }
    }
    internal static unsafe Std_vector_float* float_vector_construct(Std_vector_float* self) {
        *((int*)((nint)self + 0)) = 0;
        *((int*)((nint)self + 12)) = 0;
        *((int*)((nint)self + 8)) = 0;
        *((int*)((nint)self + 4)) = 0;
        return self;
    }
    /// <summary>
    /// Passes 0 and -1 to jr.
    /// </summary>
    internal static unsafe void float_vector_clear(Std_vector_float* self) {
        jr(self, 0, -1);
    }
    /// <summary>
    /// Same append pattern: the count read first becomes the index passed to jy with the value, and
    /// that index is returned.
    /// </summary>
    internal static unsafe int float_vector_add(Std_vector_float* self, float newElement) {
        int index;
        index = *((int*)((nint)self + 4));
        jy(self, index, newElement);
        return index;
    }
    internal static unsafe float* float_vector_element_at(Std_vector_float* self, int nIndex) {
        return (float*)(*((nint*)self) + nIndex * 4);
    }
    /// <summary>
    /// Releases only the buffer, exactly as index_vector_destroy does, because floats need no
    /// per-element cleanup.
    /// </summary>
    internal static unsafe void float_vector_destroy(Std_vector_float* self) {
        void* buffer;
        buffer = *((void**)self);
        if (buffer != null) {
            free_memory(buffer);
        }
    }
    internal static unsafe int* index_vector_element_at(Std_vector_index* self, int nIndex) {
        return (int*)(*((nint*)self) + nIndex * 4);
    }
    internal static unsafe float* float_vector_item(Std_vector_float* self, int nIndex) {
        return (float*)(*((nint*)self) + nIndex * 4);
    }
}
