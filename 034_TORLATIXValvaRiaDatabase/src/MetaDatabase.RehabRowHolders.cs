/*
 * Wraps WgWpX lookup and creation in one shared pattern: any exception is caught into
 * CurrentState, DetectError is called with the method name and arguments, and the object or null
 * is returned. Callbacks are installed only when construction succeeds. The file also defines two
 * nested holder classes, RehabSubGroups and RehabOpCodes, whose properties read and write backing
 * fields with no checks.
 */
using System;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// This class implements the Database for the GUI
	/// </summary>
	public partial class MetaDatabase : Database, IDisposable
	{
        /// <summary>
        /// Looks up a row by both keys through m_entity and wraps it in a new WgWpX. If the lookup
        /// or the wrapping throws, retVal stays null and CurrentState holds the exception, so
        /// callers must check the result before using it.
        /// </summary>
        public WgWpX FindWgWpXByGroupAndProcess(Guid workGroup, Guid workProc){
			WgWpX retVal = null;
			try {
				retVal = new WgWpX (WgWpX.FindByGroupAndProcess (m_entity, workGroup, workProc));
				CurrentState = retVal.ObjectState;
				// An exception in either line above skips this call, so callbacks are hooked only
				// onto an object that was built.
				InstallCallBacks(retVal);
			} catch ( Exception ex ) {
				CurrentState = new ObjectState ( ex );
			};
			// Runs on both the success and the failure path, after the try block, with the method
			// name and both keys as context.
			DetectError ( "FindWgWpXByGroupAndProcess()", new object[] { workGroup, workProc });
			return retVal;
		}
		/// <summary>
		/// seekFirst is only passed to DetectError; construction uses just login, whose default is
		/// a literal placeholder string.
		/// </summary>
		public WgWpX NewWgWpX( string login = "<New Login>", bool seekFirst = false){
			WgWpX retVal = null;
			try {
				retVal = new WgWpX(login);
				CurrentState = retVal.ObjectState;
				InstallCallBacks(retVal);
			} catch ( Exception ex ) {
				CurrentState = new ObjectState ( ex );
			};
			DetectError ( "NewWgWpX()", new object[] { login, seekFirst });
			return retVal;
		}
		public WgWpX NewWgWpX(WGWPX obj){
			WgWpX retVal = null;
			try {
				retVal = new WgWpX(obj);
				CurrentState = retVal.ObjectState;
				InstallCallBacks(retVal);
			} catch ( Exception ex ) {
				CurrentState = new ObjectState ( ex );
			};
			DetectError ( "NewWgWpX()", new object[] { obj });
			return retVal;
		}
		/// <summary>
		/// Same as NewWgWpX(WGWPX), so it shares that method's null-on-failure result and error
		/// handling.
		/// </summary>
		public WgWpX Cast(WGWPX obj){
			return NewWgWpX(obj);
		}
		/// <summary>
		/// Holds a key, a child key, text, type and sort order; unset values stay Guid.Empty, null
		/// and 0.
		/// </summary>
		public class RehabSubGroups {
			private System.Guid m_primaryKey;
			private System.Guid m_childKey;
			private string m_text;
			private string m_type;
			private int m_sortOrder;

			public Guid PrimaryKey {
				get {
					return m_primaryKey;
				}
				set {
					m_primaryKey = value;
				}
			}

			public Guid ChildKey {
				get {
					return m_childKey;
				}
				set {
					m_childKey = value;
				}
			}

			public string Text {
				get {
					return m_text;
				}
				set {
					m_text = value;
				}
			}

			public string Type {
				get {
					return m_type;
				}
				set {
					m_type = value;
				}
			}

			public int SortOrder {
				get {
					return m_sortOrder;
				}
				set {
					m_sortOrder = value;
				}
			}
		}

		/// <summary>
		/// Holds a key, an op code, an observation, two Guid references, an alternative type and
		/// four string keys.
		/// </summary>
		public class RehabOpCodes {
			private System.Guid m_primaryKey;
			private string m_opCode;
			private string m_observation;
			private System.Guid m_baseCode_REF;
			private System.Guid m_charExt_REF;
			private string m_altType;
			private string m_altKey1;
			private string m_altKey2;
			private string m_altKey3;
			private string m_secondaryKey;

			public Guid PrimaryKey {
				get {
					return m_primaryKey;
				}
				set {
					m_primaryKey = value;
				}
			}

			public string OpCode {
				get {
					return m_opCode;
				}
				set {
					m_opCode = value;
				}
			}

			public string Observation {
				get {
					return m_observation;
				}
				set {
					m_observation = value;
				}
			}

			public Guid BaseCode_REF {
				get {
					return m_baseCode_REF;
				}
				set {
					m_baseCode_REF = value;
				}
			}

			public Guid CharExt_REF {
				get {
					return m_charExt_REF;
				}
				set {
					m_charExt_REF = value;
				}
			}

			public string AltType {
				get {
					return m_altType;
				}
				set {
					m_altType = value;
				}
			}

			public string AT1 {
				get {
					return m_altKey1;
				}
				set {
					m_altKey1 = value;
				}
			}

			public string AT2 {
				get {
					return m_altKey2;
				}
				set {
					m_altKey2 = value;
				}
			}

			public string AT3 {
				get {
					return m_altKey3;
				}
				set {
					m_altKey3 = value;
				}
			}

			public string ATX {
				get {
					return m_secondaryKey;
				}
				set {
					m_secondaryKey = value;
				}
			}

			/// <summary>
			/// Maps the names AT1, AT2, AT3 and ATX onto the matching properties, with
			/// case-sensitive matching. An unknown name reads as null, and a write to an unknown
			/// name is ignored. Example: this["AT2"] = "x" sets m_altKey2, while this["at2"] = "x"
			/// changes nothing.
			/// </summary>
			public string this[string name] {
				get {
					switch (name) {
						case "AT1":
							return AT1;
						case "AT2":
							return AT2;
						case "AT3":
							return AT3;
						case "ATX":
							return ATX;
					}
					return null;
				}
				set {
					switch (name) {
						case "AT1":
							AT1 = value;
							break;
						case "AT2":
							AT2 = value;
							break;
						case "AT3":
							AT3 = value;
							break;
						case "ATX":
							ATX = value;
							break;
					}
				}
			}
		}
	}
}
