/*
 * Holds two tables of string values keyed by integer field id, one for the borrower and one for
 * the co-borrower, alongside a field map of ids and descriptions read from a CSV file. Every
 * constructor reads the map first. The three-argument constructor then fills the value tables from
 * binary streams laid out as a signature, a count and id/value pairs, which Save writes back for
 * one applicant at a time in ascending id order. Index-based getters walk the map in CSV order,
 * while id-based getters and setters go straight to the value tables without checking the map. The
 * nested enums name integer constants.
 */
using System.IO;
using System.Collections;
using System.Runtime.CompilerServices;

namespace eldefen.Mortgage.LoanApp.Calyx
{
	public class PointFile 
	{
		/// <summary>
		/// Picks which value table LoadFile and Save use; any value other than Borrower, including
		/// an undefined cast such as (Applicant)0, is treated as the co-borrower.
		/// </summary>
		public enum Applicant
		{
			Borrower = 1, CoBorrower = 2
		}
		/// <summary>
		/// Field id to description, from the CSV; its key set is what FieldIDExists checks and what
		/// GetDescription reads.
		/// </summary>
		private Hashtable m_htNamesByFieldID;
		/// <summary>
		/// Borrower values by field id, filled by LoadFile or SetValueByID; keys are not required
		/// to appear in the field map.
		/// </summary>
		private Hashtable m_htBRWValuesByFieldID;
		/// <summary>
		/// Co-borrower values by field id, kept apart from the borrower table so the same id can
		/// hold a different value for each applicant.
		/// </summary>
		private Hashtable m_htCB1ValuesByFieldID;
		/// <summary>
		/// Field ids in the order they first appear in the CSV, so an index from 0 to FieldCount -
		/// 1 maps to an id; repeated ids are not added twice.
		/// </summary>
		private ArrayList m_lstFieldIDs;

		#region FIELDMAP ENUMS
		/// <summary>
		/// Each member has an explicit value and the values are not in numeric order, so member
		/// order means nothing; a new member needs its own value, or C# gives it the previous
		/// member's value plus one.
		/// </summary>
		public enum LoanMap
		{
			LOANNUMBER = 1,
			SUBMITTIMESTAMP = 5,
			FULLPATH = 7,
			AMOUNT = 11,
			PURCHASEPRICE = 800,
			FINANCED = 819,
			INTRATE = 12,
			NUMOFMONTHS = 13,
			LOANTYPE_CONVENTIONAL	= 26,
			LOANTYPE_VA	= 27, 
			LOANTYPE_FHA = 28,
			LOANTYPE_OTHER = 1196,
			GDSNUMUNITS = 36,
			PJIYRBUILT = 37,
			LENDERCASENUMBER = 327,
			AGENCYCASENUMBER = 901,
			PMIFINANCED_PCT = 524,
			PMIFINANCED_AMT = 525,
			AMORTTYPE_FIXED	= 550,
			AMORTTYPE_GPM = 552,
			AMORTTYPE_ARM = 560,
			AMORTTYPE_ARM_TXT = 561,
			AMORTTYPE_OTH = 562,
			AMORTTYPE_OTH_TXT = 563,
			ALTERIMPREPAIRS = 802,
			LAND = 803,
			REFINANCE = 804,
			ESTPREPAIDITEMS = 805,
			ESTCLOSINGCOSTS = 806,
			PMI = 807,
			DISCOUNT = 808,
			SUBORDINATEFINANCING = 809,
			CLOSINGCOSTSPAIDBYSELLER = 810,
			OTHERCREDITS1 = 811,
			OTHERCREDITSAMT1 = 812,
			OTHERCREDITS2 = 813,
			OTHERCREDITSAMT2 = 814,
			OTHERCREDITS3 = 815,
			OTHERCREDITSAMT3 = 816,
			CASHFROMTOBORR = 820,
			PROPERTYUSE_PRIM = 921, 
			PROPERTYUSE_SEC = 923, 
			PROPERTYUSE_INV = 924,
			LOAN_PURP_PURCH = 1190,
			LOAN_PURP_CONSTPERM = 1191,
			LOAN_PURP_CONST = 1192,
			LOAN_PURP_CASHREFI = 1193,
			LOAN_PURP_OTHER = 1194,
			LOAN_PURP_OTH_TXT = 1195,
			LOAN_PURP_NOCASHREFI = 1198,
			SUBLEGALDESCRIP	= 1206, 
			LOT_YR_ACQUIRED = 1208,
			LOT_ORIG_COST =	1209, 
			LOT_PRES_VALUE = 1210, 
			IMPROV_COSTS = 1211, 
			LOT_EXIST_LIENS = 1220,
			REFI_YR_ACQUIRED = 1212,
			REFI_ORIG_COST = 1213,
			REFI_EXIST_LIENS = 1214,
			REFI_PURPOSE = 1215,
			IMPR_DESC_MADE = 1217,
			IMPR_DESC_TOBE = 1218,
			IMPR_DESC_TXT = 1219,
			IMPR_DESC_COST = 1221,
			TITLE_HOLDER_NAME = 1222,
			TITLE_HOLDER_NAME_2 = 1223,
			TITLE_MANNERHELD = 1224,
			NONMORTFUNDS_SRC = 1225,
			NONMORTFUNDS_SRC_DESC = 1226,
			ESTATE_HELD_FEE = 1227,
			ESTATE_HELD_LEASE = 1228,
			ESTATE_HELD_LEASE_EXPDATE = 1229,
			INTRVWR_NAME = 1508, 
			INTRVWR_PHONE = 1509,
			INTERVIEWEREMPLOYER = 381, 
			INTERVIEWEREMPLOYERADDRESS = 383,
			INTERVIEWEREMPLOYERCITY = 384, 
			INTERVIEWEREMPLOYERSTATE = 385,
			INTERVIEWEREMPLOYERZIP = 386,
			APPLIC_VIA_FACE = 1505, 
			APPLIC_VIA_MAIL = 1506,
			APPLIC_VIA_PHONE = 1507, 
			APPLIC_VIA_INTERNET = 1518,
			LOANAPPID =  6585
		}

		public enum PersonalMap
		{
			FIRST_NAME = 3,
			LAST_NAME = 2,
			SUBBORROWER_FIRST = 100,
			SUBBORROWER_MIDDLE = 117,
			SUBBORROWER_LAST = 101,
			EVENING_PHONE4 = 106,
			FAXNUMBER = 107, 
			BORR_SSN = 108,
			BORR_YRSSCHOOL = 110,
			BORR_EMAILADDRESS = 112, 
			BORR_DOB = 118,
			BORROWERSUFFIX = 119,
			BORR_NUM_DEPENDS = 129, 
			BORR_AGES_DEPENDS =	130,
			BORR_MARITAL_STATUS_MARRIED	= 144,
			BORR_MARITAL_STATUS_SEP = 145,
			BORR_MARITAL_STATUS_UNMARRIED = 146,
			COBORROWER_FIRST = 150,
			COBORROWER_MIDDLE = 167,
			COBORROWER_LAST = 151,
			EVENING_PHONE5 = 156,
			COBO_SSN = 158,
			COBO_YRSSCHOOL = 160,
			COBO_EMAILADDRESS = 162,
			COBO_DOB = 168,
			COBORROWERSUFFIX = 169,
			COBO_NUMB_DEPENDS = 179,
			COBO_AGES_DEPENDS =	180,
			COBO_MARITAL_STATUS_MARRIED	= 194,
			COBO_MARITAL_STATUS_SEP = 195,
			COBO_MARITAL_STATUS_UNMARRIED = 196,
			BO_DETH_HISPLAT_YES	 = 2821, 
			BO_DETH_HISPLAT_NO = 2822,
			BO_RCE_AMERIND = 2823, 
			BO_RCE_HI_PACISL = 2824, 
			BO_RCE_ASIAN = 2825,
			BO_RCE_WHITE = 2826, 
			BO_RCE_BLACK_AFAM = 2827, 
			BO_DEMOINFO_DECL = 1489,
			BO_SEX_F = 1495, 
			BO_SEX_M = 1496,
			CO_DETH_HISPLAT_YES	 = 2829, 
			CO_DETH_HISPLAT_NO = 2830,
			CO_RCE_AMERIND = 2831, 
			CO_RCE_HI_PACISL = 2832, 
			CO_RCE_ASIAN = 2833,
			CO_RCE_WHITE = 2834, 
			CO_RCE_BLACK_AFAM = 2835, 
			CO_DEMOINFO_DECL = 1497,
			CO_SEX_F = 1503, 
			CO_SEX_M = 1504,
		}

		public enum AddressMap
		{
			SUBPROPADDRESS_STREET = 31, 
			SUBPROPADDRESS_CITY = 32,
			SUBPROPADDRESS_STATE = 33, 
			SUBPROPADDRESS_ZIP = 34,
			BORR_COMBADDR_STREET = 102, 
			BORR_COMBADDR_CITY = 103,
			BORR_COMB_ADDR_STATE = 104, 
			BORR_COMB_ADDR_ZIP = 105,
			BORR_PRESADDR_YRS = 111,
			BORR_PRESSADDR_OWN = 113,
			BORR_PRESSADDR_RENT = 114,
			BORR_COUNTRY = 115,
			COBO_COMBADDR_STREET = 152,
			COBO_COMBADDR_CITY = 153,
			COBO_COMB_ADDR_STATE = 154,
			COBO_COMB_ADDR_ZIP = 155,
			COBO_PRESADDR_YRS = 161,
			COBO_PRESADDR_OWN = 163,
			COBO_PRESADDR_RENT = 164,
			COBO_COUNTRY = 165,
			BORR_MAILADDR_STREET = 200, 
			BORR_MAILADDR_CITY = 201, 
			BORR_MAILADDR_STATE = 202, 
			BORR_MAILADDR_ZIP = 203,
			COBO_MAILADDR_STREET = 220, 
			COBO_MAILADDR_CITY = 221, 
			COBO_MAILADDR_STATE = 222, 
			COBO_MAILADDR_ZIP = 223,
			BORR_PREVCOMB_OWN =	5500, 
			BORR_PREVCOMB_RENT = 5501, 
			BORRFORMERADDRYRS =	5502, 
			BORR_PREVCOMBADDR_STREET = 5506, 
			BORR_PREVCOMBADDR_CITY = 5507,
			BORR_PREVCOMB_ADDR_STATE = 5508, 
			BORR_PREVCOMB_ADDR_ZIP =	5509,
			COBO_PREVCOMBADDR_OWN =	5520, 
			COBO_PREVCOMBADDR_RENT = 5521, 
			COBORRFORMERADDROWNRENTYEARS = 5522,
			COBO_PREVCOMBADDR_STREET = 5526, 
			COBO_PREVCOMBADDR_CITY = 5527,
			COBO_PREVCOMB_ADDR_STATE = 5528, 
			COBO_PREVCOMB_ADDR_ZIP = 5529,
		}

		public enum DeclarationsMap
		{
			DECL_BO_JUDGE = 1465, 
			DECL_BO_BKRPT = 1466, 
			DECL_BO_FORCLS = 1467, 
			DECL_BO_LSUIT = 1468,
			DECL_BO_OBLIG = 1469, 
			DECL_BO_DEFLT = 1470, 
			DECL_BO_ALIMON = 1471, 
			DECL_BO_DPBORR = 1472,
			DECL_BO_CONOTE = 1473, 
			DECL_BO_USCIT = 1474, 
			DECL_BO_RALIEN = 1475, 
			DECL_BO_PR_OCC = 1476,
			DECL_BO_OWN3YR = 1620, 
			DECL_BO_OWN3YR_PT =	1621, 
			DECL_BO_OWN3YR_HLD = 1622,
			DECL_CO_JUDGE = 1477, 
			DECL_CO_BKRPT = 1478, 
			DECL_CO_FORCLS = 1479, 
			DECL_CO_LSUIT = 1480, 
			DECL_CO_OBLIG = 1481,
			DECL_CO_DEFLT = 1482, 
			DECL_CO_ALIMON = 1483, 
			DECL_CO_DPBORR = 1484, 
			DECL_CO_CONOTE = 1485,
			DECL_CO_USCIT = 1486, 
			DECL_CO_RALIEN = 1487, 
			DECL_CO_PR_OCC = 1488,
			DECL_CO_OWN3YR = 1623, 
			DECL_CO_OWN3YR_PT =	1624, 
			DECL_CO_OWN3YR_HLD = 1625,
		}

		public enum RealEstateMap
		{
			REO_PROP1_ADDR_STREET = 2900, 
			REO_PROP1_ADDR_CITYSTATEZIP = 2901,
			REO_PROP1_STATUS = 2902, 
			PROPERTYTYPE2 = 2903, 
			REO_PROP1_MKTVAL = 2904, 
			REO_PROP1_MTGLIEN = 2905, 
			REO_PROP1_GRSRENT = 2906,
			REO_PROP1_MTGPMT = 2907, 
			REO_PROP1_INSMAINT = 2908,
			REO_PROP1_NETRENT = 2909,
		}

		public enum EmployerMap
		{
			BO_1PRESEMP_TYPE = 135, 
			BO_1PRESEMP_PHONE = 136, 
			BO_1PRESEMP_ALLYRS = 138, 
			BO_1PRESEMP_CITY = 140,
			BO_1PRESEMP_SELF = 141, 
			BO_1PRESEMP_STATE = 142, 
			BO_1PRESEMP_ZIP = 143, 
			BO_1PRESEMP_NAME = 148,
			BO_1PRESEMP_STREET = 149, 
			BO_1PRESEMP_YRS = 205, 
			BO_1PRESEMP_MONTHS = 206,

			COBO_1PRESEMP_TYPE = 185, 
			COBO_1PRESEMP_PHONE = 186, 
			COBO_1PRESEMP_ALLYRS = 188, 
			COBO_1PRESEMP_CITY = 190,
			COBO_1PRESEMP_SELF = 191, 
			COBO_1PRESEMP_STATE = 192, 
			COBO_1PRESEMP_ZIP = 193, 
			COBO_1PRESEMP_NAME = 198,
			COBO_1PRESEMP_STREET = 199, 
			COBO_1PRESEMP_YRS = 225, 
			COBO_1PRESEMP_MONTHS = 226,			

			BO_2PREVEMP_SELF = 5540, 
			BO_2PREVEMP_NAME = 5220, 
			BO_2PREVEMP_STREET = 5221,
			BO_2PREVEMP_CITY =	5222, 
			BO_2PREVEMP_STATE = 5223, 
			BO_2PREVEMP_ZIP = 5224, 
			BO_2PREVEMP_TYPE = 5544,
			BO_2PREVEMP_PHONE =	5545, 
			BO_2PREVEMP_DTFROM = 5546, 
			BO_2PREVEMP_DTTO =	5547,
			BO_2PREVEMP_PERMO =	5548,

			BO_3PREVEMP_SELF = 5550, 
			BO_3PREVEMP_NAME = 5225, 
			BO_3PREVEMP_STREET = 5226, 
			BO_3PREVEMP_CITY = 5227,
			BO_3PREVEMP_STATE =	5228, 
			BO_3PREVEMP_ZIP = 5229, 
			BO_3PREVEMP_TYPE = 5554,
			BO_3PREVEMP_PHONE = 5555, 
			BO_3PREVEMP_DTFROM = 5556, 
			BO_3PREVEMP_DTTO =	5557,
			BO_3PREVEMP_PERMO = 5558,	

			COBO_2PREVEMP_SELF = 5560, 
			COBO_2PREVEMP_NAME = 5260, 
			COBO_2PREVEMP_STREET = 5261, 
			COBO_2PREVEMP_CITY = 5262,
			COBO_2PREVEMP_STATE = 5263, 
			COBO_2PREVEMP_ZIP = 5264, 
			COBO_2PREVEMP_TYPE = 5564, 
			COBO_2PREVEMP_PHONE = 5565,
			COBO_2PREVEMP_DTFROM = 5566, 
			COBO_2PREVEMP_DTTO = 5567, 
			COBO_2PREVEMP_PERMO = 5568,			
			
			COBO_3PREVEMP_SELF = 5570, 
			COBO_3PREVEMP_NAME = 5265, 
			COBO_3PREVEMP_STREET = 5266, 
			COBO_3PREVEMP_CITY = 5267,
			COBO_3PREVEMP_STATE = 5268, 
			COBO_3PREVEMP_ZIP =	5269, 
			COBO_3PREVEMP_TYPE = 5574,
			COBO_3PREVEMP_PHONE = 5575, 
			COBO_3PREVEMP_DTFROM = 5576, 
			COBO_3PREVEMP_DTTO = 5577,
			COBO_3PREVEMP_PERMO = 5578
		}

		public enum IncomeMap
		{
			BO_INC_BASE = 600, 
			BO_INC_OT = 601, 
			BO_INC_BON = 602, 
			BO_INC_COM = 603, 
			BO_INC_DIVINT = 604, 
			BO_INC_NETRENT = 605, 
			BO_INC_OTH1 = 606,
			CO_INC_BASE = 650, 
			CO_INC_OT =	651, 
			CO_INC_BON = 652, 
			CO_INC_COM = 653, 
			CO_INC_DIVINT = 654, 
			CO_INC_NETRENT = 655, 
			CO_INC_OTH1 = 656,

			PRES_HEXP_RENT = 700, 
			PRES_HEXP_1STMTG = 701, 
			PRES_HEXP_OTHFIN = 702, 
			PRES_HEXP_HAZINS = 703, 
			PRES_HEXP_RETAX = 704, 
			PRES_HEXP_MTGINS = 705, 
			PRES_HEXP_HOA = 706, 
			PRES_HEXP_OTHER = 707,

			PROP_HEXP_1STMTG = 751, 
			PROP_HEXP_OTHFIN = 752, 
			PROP_HEXP_HAZINS = 753, 
			PROP_HEXP_RETAX = 754, 
			PROP_HEXP_MTGINS = 755, 
			PROP_HEXP_HOA = 756, 
			PROP_HEXP_OTHER = 757,

			BO_INC_OTH2_TYPE = 1230, 
			BO_INC_OTH2_DESC = 1231,
			BO_INC_OTH2_AMT	= 1232, 

			CO_INC_OTH2_TYPE = 1233, 
			CO_INC_OTH2_DESC = 1234,
			CO_INC_OTH2_AMT =	1235, 			
		}
		
		public enum AssetMap
		{
			ASSETSCOMPLETEDJOINTLY_YES = 1183, 
			ASSETSCOMPLETEDJOINTLY_NO = 1184,

			RE_CASHDEP_HOLDER =	1290, 
			RE_CASHDEP_VAL = 1291,

			CHKSAV1_BANKINF_NAME = 1294,  
			CHKSAV1_BANKINF_ADDRESS = 1295, 
			CHKSAV1_BANKINF_CITYSTATEZIP = 1296, 
			CHKSAV1_ACCTNO = 1298, 
			CHKSAV1_BAL = 1299, 
			CHKSAV1_TYPE = 8880,

			STOCKBOND1_INF = 1366, 
			STOCKBOND1_SHARES =	1637, 
			STOCKBOND1_VAL =	1367,
			STOCKBOND2_INF = 1368, 
			STOCKBOND2_SHARES =	1638, 
			STOCKBOND2_VAL = 1369, 
			STOCKBOND3_INF = 1387, 
			STOCKBOND3_SHARES =	1639, 
			STOCKBOND3_VAL = 1388, 

			LIFEINS_FACEVAL = 1370, 
			LIFEINS_CASHVAL = 1371, 

			RETIREFUND_VESTINT = 1373, 
			NET_WORTH_BUSINESSES_OWNED = 1374, 

			AUTOS_OWNED1 = 1375,  
			AUTOS_TOTALVAL1	= 1376, 			
			AUTOS_OWNED2 = 1377, 
			AUTOS_TOTALVAL2	= 1378,  
			AUTOS_OWNED3 = 1379,  
			AUTOS_TOTALVAL3	= 1380, 			

			OTH_ASSETS = 1381, 
			OTH_ASSETS_VAL = 1382, 
			OTH_ASSETS2 = 1383, 
			OTH_ASSETS_VAL2 = 1384, 
			OTH_ASSETS3	= 1385, 
			OTH_ASSETS_VAL3 = 1386, 
			OTH_ASSETS4	= 1398, 
			OTH_ASSETS_VAL4 = 1399,

			DUEMONTHS = 3190
		}

		public enum LiabilityMap
		{
			PREVCRED1_ALTNAME = 1360, 
			PREVCRED1_CREDITOR = 1361, 
			PREVCRED1_ACCTNUM =	1362,
			PREVCRED2_ALTNAME = 1363, 
			PREVCRED2_CREDITOR = 1364, 
			PREVCRED2_ACCTNUM =	1365,
			ALIM_OWEDTO = 1390, 
			ALIM_PERMO = 1391, 
			ALIM_MOLEFT = 1462,

			JOBREL_DESC = 1392,  
			JOBREL_PERMO = 1393,  
			JOBREL_MOLEFT = 1698, 
			JOBREL2_DESC = 1394, 
			JOBREL2_PERMO = 1395, 
			JOBREL2_MOLEFT = 1699, 

			LIAB1_COMPINF_NAME = 4500, 
			LIAB1_COMPINF_ADDRESS = 4501, 
			LIAB1_COMPINF_CITYSTATEZIP = 4502, 
			LIAB1_COMPINF_ACCTNO = 4504, 
			LIAB1_COMPINF_TYPE = 4505,
			LIAB1_UNPAID = 4507, 
			LIAB1_PERMO = 4508, 
			LIAB1_MOLEFT = 4509, 
			LIAB1_TYPE	= 8910
		}

		public enum StatusMap
		{
			ESTCLOSE_DATE = 6075,  
			ESTCLOSE_COMMENTS = 6076,
			OPENED_DATE = 6020,    
			OPENED_COMMENTS = 6021,
			SUBMITTED_DATE = 6025, 
			SUBMITTED_COMMENTS = 6026,
			APPROVED_DATE = 6030,  
			APPROVED_COMMENTS = 6031,
			CLEARTOCLOSE_DATE = 6027,
			CLEARTOCLOSE_COMMENTS = 6028,
			DOCUMENTS_DATE = 6035, 
			DOCUMENTS_COMMENTS = 6036,
			FUNDED_DATE = 6040,    
			FUNDED_COMMENTS = 6041,
			RECORDED_DATE = 6070,  
			RECORDED_COMMENTS = 6071,
			CLOSED_DATE = 6055,    
			CLOSED_COMMENTS = 6056,
			USER1_NAME = 6084, 
			USER1_DATE = 6080, 
			USER1_COMMENTS = 6081,
			USER2_NAME = 6089, 
			USER2_DATE = 6085, 
			USER2_COMMENTS = 6086,
			USER3_NAME = 6094, 
			USER3_DATE = 6090, 
			USER3_COMMENTS = 6091,
			USER4_NAME = 6099, 
			USER4_DATE = 6095, 
			USER4_COMMENTS = 6096
		}

		#endregion

		/// <summary>
		/// Marks the start of a Point file; a file without it is refused as invalid.
		/// </summary>
		private const string kFileSignature = "POINTFILE";

		/// <summary>
		/// Reads the field map, then the borrower file and, when one is given, the co-borrower file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PointFile(Stream Borrower, Stream CoBorrower, string CSVPath) : this(CSVPath)
		{
			// By this point this(CSVPath) has already built the tables and read the map; a null
			// Borrower stream fails at the CanRead check inside LoadFile with a
			// NullReferenceException.
			LoadFile(Borrower, Applicant.Borrower);
			// The co-borrower stream is optional; without it the co-borrower table stays empty and
			// FieldCountCB1 is 0.
			if (CoBorrower != null)
				LoadFile(CoBorrower, Applicant.CoBorrower);
		}

		/// <summary>
		/// An empty file holding only the field map read from CSVPath.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PointFile(string CSVPath)
		{
			m_htNamesByFieldID = new Hashtable();
			m_htBRWValuesByFieldID = new Hashtable();
			m_htCB1ValuesByFieldID = new Hashtable();
			m_lstFieldIDs = new ArrayList();
			// A path of only spaces trims to "" and is refused here as well, so the constructor
			// never reaches File.ReadAllLines with a blank path.
			if (CSVPath == null || CSVPath.Trim() == "")
				throw new PointIDEnvPathNotDefined("The path of the Point field ID list is not defined.");
			// Errors from reading the CSV file itself, such as a missing file, come from
			// File.ReadAllLines and pass out of the constructor unchanged.
			ReadFieldIDs(CSVPath);
		}

		/// <summary>
		/// Each line is "field id,description"; lines not starting with a number (a heading) are
		/// skipped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReadFieldIDs(string strFilePath)
		{
			foreach (string strLine in File.ReadAllLines(strFilePath))
			{
				// Only the first comma splits the line, so a description may hold further commas:
				// "12,Rate, fixed" gives id 12 and description "Rate, fixed".
				int nComma = strLine.IndexOf(',');
				int nFieldID;
				// A line with no comma, or whose text before the comma is not an integer such as a
				// heading, is skipped without error.
				if (nComma < 0 || !int.TryParse(strLine.Substring(0, nComma).Trim(), out nFieldID))
					continue;
				// For a repeated id the list keeps its first position, but the description written
				// on the next line overwrites, so the last description wins.
				if (!m_htNamesByFieldID.ContainsKey(nFieldID))
					m_lstFieldIDs.Add(nFieldID);
				m_htNamesByFieldID[nFieldID] = strLine.Substring(nComma + 1).Trim();
			}
		}

		/// <summary>
		/// Reads what Save writes: the signature, the count of fields, then each field id and value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadFile(Stream oStream, Applicant app)
		{
			// Checked before the reader is built so a write-only stream gives InvalidFileMode
			// rather than a read error.
			if (!oStream.CanRead)
				throw new InvalidFileMode("The Point file was not opened for reading.");
			// Not disposed, so the caller's stream stays open.
			BinaryReader r = new BinaryReader(oStream);
			try
			{
				// ReadString reads a length-prefixed string, the format BinaryWriter.Write(string)
				// produces, so this matches the signature Save writes first.
				if (r.ReadString() != kFileSignature)
					throw new InvalidPointFile("The file is not a Point file.");
				// The count bounds the loop; a zero or negative count reads no fields and leaves
				// the value table as it was.
				int nCount = r.ReadInt32();
				for (int i = 0; i < nCount; i++)
				{
					int nFieldID = r.ReadInt32();
					string strValue = r.ReadString();
					// Values go in one at a time, so a read that fails partway leaves the fields
					// already read in the table; a repeated id in the stream overwrites the
					// earlier value.
					if (app == Applicant.Borrower)
						SetValueByID(nFieldID, strValue);
					else
						SetValueByIDCB1(nFieldID, strValue);
				}
			}
			catch (EndOfStreamException ex)
			{
				// A truncated stream ends in the middle of a count, id or string and surfaces as
				// EndOfStreamException, which is wrapped here.
				throw new InvalidPointFile("The Point file ends early.", ex);
			}
			catch (System.FormatException ex)
			{
				// BinaryReader throws FormatException when a string's length prefix is malformed,
				// which here means the bytes are not in this layout; other exceptions pass through
				// unchanged.
				throw new InvalidPointFile("The file is not a Point file.", ex);
			}
		}

		/// <summary>
		/// The number of fields in the field map.
		/// </summary>
		public int FieldCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Counts the ids in the field map, not the values held, so it is the bound for
				// GetFieldID, GetDescription and GetValue.
				return m_lstFieldIDs.Count;
			}
		}

		/// <summary>
		/// The number of co-borrower values held.
		/// </summary>
		public int FieldCountCB1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Unlike FieldCount, this counts the co-borrower's stored values, so it can differ
				// from FieldCount and is not a bound for the index-based getters.
				return m_htCB1ValuesByFieldID.Count;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetDescription(int index)
		{
			// Goes through GetFieldID, so an index outside 0 to FieldCount - 1 throws
			// ArgumentOutOfRangeException from the ArrayList.
			return (string)m_htNamesByFieldID[GetFieldID(index)];
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetFieldID(int index)
		{
			// The list holds boxed ints, so the cast unboxes; an index out of range throws from
			// the ArrayList indexer.
			return (int)m_lstFieldIDs[index];
		}

		/// <summary>
		/// The borrower value of the field at this index of the field map.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetValue(int index)
		{
			// Only the borrower table is read; there is no index-based getter for co-borrower
			// values.
			return GetValueByID(GetFieldID(index));
		}

		/// <summary>
		/// Null when the borrower has no value for the field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetValueByID(int FieldID)
		{
			// A Hashtable indexer returns null for a missing key, which is how "no value" shows;
			// after a Save and reload, a stored null comes back as "".
			return (string)m_htBRWValuesByFieldID[FieldID];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetValueByIDCB1(int FieldID)
		{
			// Same lookup against the co-borrower table, returning null when the co-borrower has
			// no value for the id.
			return (string)m_htCB1ValuesByFieldID[FieldID];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValueByID(int FieldID, string strValue)
		{
			// Adds or overwrites without checking FieldIDExists, so ids outside the map are kept
			// and later written by Save.
			m_htBRWValuesByFieldID[FieldID] = strValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValueByIDCB1(int FieldID, string strValue)
		{
			// Adds or overwrites in the co-borrower table only; as with the borrower setter, the
			// id is not checked against the map.
			m_htCB1ValuesByFieldID[FieldID] = strValue;
		}

		/// <summary>
		/// True when the field id is in the field map.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool FieldIDExists(int FieldID)
		{
			// Checks only the map, so it can be false for an id that still holds a value set
			// through SetValueByID.
			return m_htNamesByFieldID.ContainsKey(FieldID);
		}

		/// <summary>
		/// Writes one applicant's values, in field id order, to the file at strFilePath that w
		/// writes to.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Save(BinaryWriter w, Applicant app, string strFilePath)
		{
			// strFilePath is used only in this message; the data goes to wherever w's stream is
			// positioned.
			if (!w.BaseStream.CanWrite)
				throw new InvalidFileMode("The Point file " + strFilePath + " was not opened for writing.");
			Hashtable htValues = (app == Applicant.Borrower) ? m_htBRWValuesByFieldID : m_htCB1ValuesByFieldID;
			// The keys are copied into a list so they can be sorted; Sort works because every key
			// is a boxed int from the int-typed setters.
			ArrayList lstFieldIDs = new ArrayList(htValues.Keys);
			// Ascending order makes the output independent of Hashtable order: keys {800, 1, 12}
			// are written as 1, 12, 800.
			lstFieldIDs.Sort();
			// The signature goes first and the count second, matching the order LoadFile checks
			// and uses them as its loop bound.
			w.Write(kFileSignature);
			w.Write(lstFieldIDs.Count);
			foreach (int nFieldID in lstFieldIDs)
			{
				w.Write(nFieldID);
				// BinaryWriter.Write(string) throws on null, so a null value is written as "" and
				// reads back as "" rather than null.
				w.Write((string)htValues[nFieldID] ?? "");
			}
			// The writer is flushed but not closed, leaving the writer and its stream open for the
			// caller to dispose.
			w.Flush();
		}
	}
}
