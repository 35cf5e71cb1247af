namespace MelnoRel.net {
	//****************************************
	// printer queue abilities
	//****************************************
	public class Queue_capabilities {
		// driver type
		public bool m_is_jalretro_dotproof_driver;
		/// <summary>
		/// The two driver flags are separate fields, so nothing here stops both, or neither, from
		/// being set.
		/// </summary>
		public bool m_is_win_printer_driver;
		// support roll or endless paper
		// queue can print on roll paper
		public bool m_is_roll_paper;
		// queue can print on endless paper
		public bool m_is_endless_paper;
		// can print scatterproof screenings
		public bool m_is_scatterproof;
		// can print dotproof screenings
		public bool m_is_dotproof;
		// support scale operation
		public bool m_can_scale;
		// support scale to paper
		public bool m_can_scale_to_paper;
		// support orientation operation
		public bool m_can_orientation;
		// support orientation to paper
		public bool m_can_orientation_to_paper;
		// support center by width
		public bool m_can_center;
		// support center by height
		public bool m_can_center_height;
		// support mirror operation
		public bool m_can_mirror;
		// support two sided printing operation
		public bool m_can_two_sided_printing;
		// can select perocular separation
		public bool m_can_separation_select;
		// support negative mode operation
		public bool m_can_invert_separations;
		// can set copies n count
		public bool m_can_copies_count;
		// can certificate
		public bool m_can_certification;
	}// Queue_capabilities
	//****************************************
	// Two sided printing properties
	//****************************************
	public class Two_sided_mode {
		// Is two sided printing enabled
		public bool m_enabled = false;
		// X offset for odd pages (mm)
		public float m_offset_x_odd = 0;
		// Y offset for odd pages (mm)
		public float m_offset_y_odd = 0;
		// X offset for even pages (mm)
		public float m_offset_x_even = 0;
		// Y offset for even pages (mm)
		public float m_offset_y_even = 0;
	}// Two_sided_mode
	//****************************************
	// Job ticket collection
	//****************************************
	public class Job_ticket_collection : System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> {
		/// <summary>
		/// A duplicate name overwrites the earlier value, so the last call wins and no error is
		/// raised. Names are compared case-sensitively with the default string comparer.
		/// </summary>
		public void add_job_ticket_param( string p_name, string p_value ) {
			((System.Collections.Generic.IDictionary<string,string>)m_collection)[p_name] = p_value;
		}//add_job_ticket_param
		//****************************************
		//  indexer
		//****************************************
		public string this[string key] {
			get { 
				string value = "";
				// A missing key throws KeyNotFoundException rather than returning the empty string
				// set above, so callers should check ContainsKey first. A null key throws
				// ArgumentNullException.
				value = ((System.Collections.Generic.IDictionary<string,string>)m_collection)[key];
				return value;
			}
			// The setter adds a new key or replaces an existing one, just like
			// add_job_ticket_param.
			set { ((System.Collections.Generic.IDictionary<string,string>)m_collection)[key] = value; }
		}
		//****************************************
		// fast check for key
		//****************************************
		public bool ContainsKey( string key ) {
			bool ret;
			// Use this before the indexer to avoid the exception for an absent parameter. A null
			// key throws here too.
			ret = ((System.Collections.Generic.IDictionary<string,string>)m_collection).ContainsKey(key);
			return ret;
		}//ContainsKey
		//****************************************
		//  Private data
		//****************************************
		private System.Collections.Generic.Dictionary<string, string> m_collection = new System.Collections.Generic.Dictionary<string, string>();
		//****************************************
		//  IEnumerable implementation
		//****************************************
		public System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, string>> GetEnumerator() {
			System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, string>> ret;
			// The order of the pairs is not guaranteed to match the order they were added. Adding
			// or setting a parameter while enumerating throws InvalidOperationException.
			ret = ((System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>>)m_collection).GetEnumerator();
			return ret;
		}//GetEnumerator
		//****************************************
		//  IEnumerable implementation
		//****************************************
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			System.Collections.IEnumerator ret;
			// This non-generic path enumerates the same dictionary and follows the same order and
			// modification rules.
			ret = ((System.Collections.IEnumerable)m_collection).GetEnumerator();
			return ret;
		}
	} // Job_ticket_collection
} // namespace MelnoRel.net
