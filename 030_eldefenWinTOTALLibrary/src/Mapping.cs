using System.Collections;
using System.Windows.Forms;

using TXTextControl;

using eldefen.Common.Library;
using eldefen.Common.Mapping;
using eldefen.Appraisal.Report;
using eldefen.Appraisal.Report.Forms;

namespace eldefen.WinTOTAL.Library
	{
	/// <summary>
	/// Summary description for Mapping.
	/// </summary>
	public class Mapping
		{
		#region Enums
		/// <summary>
		/// Every member except ConfigDefaults is a single bit, so flags can be combined with |.
		/// ConfigDefaults is zero, so it means no bit is set and a test such as
		/// HasFlag(ConfigDefaults) is always true.
		/// </summary>
		public enum NetXStartFlags
			{
			ConfigDefaults = 0x00000000,
			LocMapOnly     = 0x00000001,
			IDCOnly        = 0x00000002,
			FldMapOnly     = 0x00000004,
			MapsAndData    = 0x00000008,
			SubjectMapOnly = 0x00000010,
			}

		/// <summary>
		/// Each mode is its own bit, from 0x1 up to 0x800, so modes combine with |. There is no
		/// zero member, so a default-initialized value matches no named mode.
		/// </summary>
		public enum NetXMapModes
			{
			OrderMode             = 0x00000001,
			NetDotXMode           = 0x00000002,
			CompsMode             = 0x00000004,
			PictureMode           = 0x00000008,
			EditMode              = 0x00000010,
			AnnotateMode          = 0x00000020,
			ReplaceLocMode        = 0x00000040,
			ReplaceFldMode        = 0x00000080,
			AddMode               = 0x00000100,
			AutoPlaceSubject      = 0x00000200,
			AutoBaseMap           = 0x00000400,
			Directions						= 0x00000800,
			}

		/// <summary>
		/// Success is zero and every named failure is negative, so a single test for less than zero
		/// catches all of them.
		/// </summary>
		public enum MappingReturnCodes : int
			{
			Success = 0,
			InvalidAddress = -1,
			NoMapWizFound = -2,
			UserCanceled = -3,
			GeneralError = -99,
			}

		/// <summary>
		/// These values map to NetXStart::MODE values form mapping/NetXStart.cs
		/// </summary>
		public enum MapMode
			{
			/// <summary>
			/// Values are implicit: 0 for Add, 1 for Edit and 2 for Replace. Since they are meant
			/// to line up with another enum's values, reordering or inserting here breaks that
			/// match.
			/// </summary>
			Add,
			Edit,
			Replace,
			}
		#endregion

		private SettingsManager m_oSettingsManager;
		private frmMapOptions m_frmMapOptions;
		private NetXStartFlags m_StartFlags;
		private bool m_bReuseSettings;

		#region Properties
		/// <summary>
		/// Setting property is provided for backward compatibility,
		/// map starting mode is used only by AutoPlacement functionality
		/// </summary>
		public NetXStartFlags StartFlags
			{
			get { return NetXStartFlags.ConfigDefaults; }
			set
				{
				}
			}

		/// <summary>
		/// Normally, mapping modules do not remember settings for use next time
		/// because it's typically used by a separate process. This prop gives
		/// us option of allowing to reuse settings. Note that this should only
		/// be set when this class will be used repeatedly, multiple times in
		/// a single instance of report program. Also note that when going this
		/// route, you should dispose of this instance (set it to nothing) when
		/// this instance is done with the tasks, otherwise the resources will
		/// never get released - remember it lives on the memory of the caller
		/// instead of external app
		/// </summary>
		public bool ReuseSettings
			{
			get { return false; }
			set
				{
				}
			}
		#endregion

		#region Constructor
		public Mapping(SettingsManager settingsManager)
			{
			}
		#endregion

		#region Utils
		public static string GetMapName(string strTOCDir)
			{
			return null;
			} 
		#endregion

		#region ValidateAddresses
		public int ValidateAddresses(alaReport oReport)
			{
			return 0;
			}
		#endregion

		#region AddMap
		/// <summary>
		/// There are three overloads. The longest one adds a NetXStartFlags argument, and EditMap
		/// takes that same full argument list.
		/// </summary>
		public MappingReturnCodes AddMap(alaReport oReport, string strProgDir, bool bUADMode)
			{
			return MappingReturnCodes.Success;
			}

		public MappingReturnCodes AddMap(alaReport oReport, string strProgDir, string strMapName, string strFormName, MapMode mmMapMode, bool bUADMode)
			{
			return MappingReturnCodes.Success;
			}

		public MappingReturnCodes AddMap(alaReport oReport, string strProgDir, string strMapName, string strFormName, MapMode mmMapMode, NetXStartFlags a_StartFlags, bool bUADMode)
			{
			return MappingReturnCodes.Success;
			} 
		#endregion

		#region EditMap
		public MappingReturnCodes EditMap(alaReport oReport, string strProgDir, string strMapName, string strFormName, MapMode mmMapMode, NetXStartFlags a_StartFlags, bool bUADMode)
			{
			return MappingReturnCodes.Success;
			}
		#endregion

		#region CheckCase
		private string CheckCase(bool bTransferInAllUpper, string strText)
			{
			return null;
			}
		#endregion

		#region GetStringValueFromHashtable
		/// <summary>
		/// We don't know absolutely when we get the hashtable value, would it be a string because
		/// it would be set in hashtable as a string or we would actually set it as string prior
		/// calling this function. Therefore, we really need a function to get the value, convert
		/// it to string and not depend on when it actually got set or from where, as long as
		/// it had been pre-determined and set at some point, before this function gets called.
		/// </summary>
		/// <param name="strKey">guaranteed not to be empty or null, will be a defined constant, otherwise would error therefore no protection here</param>
		/// <param name="htTable">guaranteed to be a valid instance otherwise would error therefore no protection here, however could be an empty table with 0 elements in it</param>
		/// <returns></returns>
		private string GetStringValueFromHashtable(string strKey, Hashtable htTable)
			{
			return null;
			}

		private string GetStringValueFromHashtable(string strKey, Hashtable htTable, string strDefault)
			{
			return null;
			}
		#endregion

		#region Set SubjectCity and MapMapInfo fields
		private void SetMapDataInfo(BaseCompInformation compsManager, Hashtable htMapInfoX, bool bUADMode, string strSubCity, string strSubState, string strSubZip, string strMapInfoFieldPrefix, string strMapInfoPropertyCountFieldName, string strFormFieldNamePrefix)
			{
			}
		#endregion

		#region Set CompsForm Fields From Map Data
		private void SetCompFormFieldsFromMapData(BaseCompInformation compsManager, Hashtable htMapInfoX, bool bUADMode, bool bTransferProximities, bool bTransferProximitiesInUpperCase, string strCompSlotPrefix, string strPostalDataPrefix, string compFieldNamePrefix)
			{
			}
		#endregion

		#region CreatefrmMapOptions
		/// <summary>
		/// Static factory that receives its settings as an argument, so it does not read this
		/// instance's m_oSettingsManager.
		/// </summary>
		private static frmMapOptions CreatefrmMapOptions(SettingsManager settingsManager, bool bEditMode, bool bUADMode)
			{
			return null;
			}
		#endregion
		}
	}
