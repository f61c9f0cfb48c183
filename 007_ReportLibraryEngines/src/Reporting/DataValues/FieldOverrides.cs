/*
 * Keeps a field's display and behaviour settings so they can differ from those of a
 * BaseFieldCommand: read-only, locked, hidden on screen or printer, no-calc, alignment, decimals,
 * rounding, sign, enter-skip, number and commas. CopyFromField seeds them from a field while no
 * overrides are flagged, and CopyToFieldsMemberValues pushes them onto a field through its
 * setters. OverridesChangedFromDefault compares them with the parent field. ToXml and FromXml
 * store the same fourteen settings as attributes, and Copy clones them without a parent.
 * HasOverrides is set only by callers and decides how CopyFromField and the parentless comparison
 * behave.
 */
using System;
using System.Xml;

using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting.DataValues
{
	public class FieldOverrides
	{
		/// <summary>
		/// Only the values -1, -2 and -3 are defined here.
		/// </summary>
		public enum RoundModes
		{
			RoundA = -1,
			RoundB = -2,
			RoundC = -3
		};

		/// <summary>
		/// Stays null until a field is given; while it is null, OverridesChangedFromDefault falls
		/// back to HasOverrides.
		/// </summary>
		private BaseFieldCommand m_ParentFieldCommand = null;

		private bool m_bReadOnly = false;
		private bool m_bLocked = false;
		private bool m_bHideOnScreen = false;
		private bool m_bHideOnPrinter = false;
		private bool m_bNoCalc = false;
		/// <summary>
		/// These starting values (left alignment, 2 decimal digits, round 2 and every flag false)
		/// are the same ones CopyFromField restores when it gets no field.
		/// </summary>
		private HorzAligns m_HorzAlign = HorzAligns.Left;
		private int m_iDisplayDecimalDigits = 2;
		private int m_iRoundNumber = 2;
		private bool m_bRoundByFive = false;
		private bool m_bForceNumberSign = false;
		private bool m_bEnterSkip = false;
		private bool m_bNumber = false;
		private bool m_bCommas = false;
		private bool m_bRoundWhole = false;

		/// <summary>
		/// Never changed by CopyFromField, Copy or FromXml, so a copy starts with it false.
		/// </summary>
		private bool m_bHasOverrides = false;

		public FieldOverrides()
		{
		}

		/// <summary>
		/// Only records the parent; the settings keep their defaults until CopyFromField runs.
		/// </summary>
		public FieldOverrides(BaseFieldCommand a_ParentFieldCommand)
		{
			m_ParentFieldCommand = a_ParentFieldCommand;
		}

		public FieldOverrides(BaseFieldCommand a_ParentFieldCommand, bool bExactCopy)
		{
			m_ParentFieldCommand = a_ParentFieldCommand;
		}

		public BaseFieldCommand ParentFieldCommand
		{
			get { return m_ParentFieldCommand; }
			set { m_ParentFieldCommand = value; }
		}

		public bool HasOverrides
		{
			get { return m_bHasOverrides; }
			set { m_bHasOverrides = value; }
		}

		private void SetParentChangeType(FieldFormat.FormatTypes a_FieldFormatType, object a_FieldFormatValue)
		{
		}

		/// <summary>Justification, text size, centring and word break set on the field by hand.</summary>
		public JustificationTypes HorizJust { get; set; } = PDFConstants.NO_JUSTIFICATION;

		/// <summary>
		/// FontSize, AlignCenter, Break, Overridden and HorizJust sit outside the fourteen
		/// settings. Copy, CopyFromField, CopyToFieldsMemberValues, ToXml, FromXml and the parent
		/// comparison all leave them out.
		/// </summary>
		public string FontSize { get; set; }

		public bool AlignCenter { get; set; }

		public bool Break { get; set; }

		/// <summary>True while the field's value differs from its shared value by hand.</summary>
		public bool Overridden { get; set; }

		public bool ReadOnly
		{
			get { return m_bReadOnly; }
			// Most setters store the value and then call SetParentChangeType with the matching
			// format type.
			set { m_bReadOnly = value; SetParentChangeType(FieldFormat.FormatTypes.ReadOnly, value); }
		}

		public HorzAligns HorzAlign
		{
			get { return m_HorzAlign; }
			set { m_HorzAlign = value; SetParentChangeType(FieldFormat.FormatTypes.HorzAlign, value); }
		}

		/// <summary>
		/// HideOnScreen and HideOnPrinter only store the value, without a SetParentChangeType call.
		/// </summary>
		public bool HideOnScreen
		{
			get { return m_bHideOnScreen; }
			set { m_bHideOnScreen = value; }
		}

		public bool HideOnPrinter
		{
			get { return m_bHideOnPrinter; }
			set { m_bHideOnPrinter = value; }
		}

		public int RoundNumber
		{
			get { return m_iRoundNumber; }
			// RoundNumber is reported under the RoundA format type.
			set { m_iRoundNumber = value; SetParentChangeType(FieldFormat.FormatTypes.RoundA, value); }
		}

		public bool RoundWhole
		{
			get { return m_bRoundWhole; }
			set { m_bRoundWhole = value; SetParentChangeType(FieldFormat.FormatTypes.RoundWhole, value); }
		}

		public bool RoundByFive
		{
			get { return m_bRoundByFive; }
			set { m_bRoundByFive = value; SetParentChangeType(FieldFormat.FormatTypes.RoundByFive, value); }
		}

		public bool Number
		{
			get { return m_bNumber; }
			set { m_bNumber = value; SetParentChangeType(FieldFormat.FormatTypes.Number, value); }
		}

		public int DisplayDecimalDigits
		{
			get { return m_iDisplayDecimalDigits; }
			set { m_iDisplayDecimalDigits = value; SetParentChangeType(FieldFormat.FormatTypes.DisplayDecimalDigits, value); }
		}

		public bool ForceNumberSign
		{
			get { return m_bForceNumberSign; }
			set { m_bForceNumberSign = value; SetParentChangeType(FieldFormat.FormatTypes.ForceNumberSign, value); }
		}

		public bool Commas
		{
			get { return m_bCommas; }
			set { m_bCommas = value; SetParentChangeType(FieldFormat.FormatTypes.CommasOn, value); }
		}

		public bool NoCalc
		{
			get { return m_bNoCalc; }
			set { m_bNoCalc = value; SetParentChangeType(FieldFormat.FormatTypes.CommasOn, value); }
		}

		public bool EnterSkip
		{
			get { return m_bEnterSkip; }
			set { m_bEnterSkip = value; SetParentChangeType(FieldFormat.FormatTypes.EnterSkip, value); }
		}

		public bool Locked
		{
			get { return m_bLocked; }
			set { m_bLocked = value; SetParentChangeType(FieldFormat.FormatTypes.Locked, value); }
		}

		/// <summary>
		/// Takes the field's current values only while no overrides are flagged and a field is
		/// given; with no field every setting goes back to the constructor defaults (left aligned, 2
		/// decimal digits, round 2, all flags false), and flagged overrides with a field are kept.
		/// </summary>
		public void CopyFromField(BaseFieldCommand a_ParentFieldCommand)
		{
			// The parent is replaced in every case, even when flagged overrides keep their values.
			m_ParentFieldCommand = a_ParentFieldCommand;
			// There are three outcomes. With no overrides flagged and a field given, all fourteen
			// settings are read from the field. With no field, they are reset. With overrides
			// flagged and a field given, the settings stay as they are.
			if (m_bHasOverrides == false && m_ParentFieldCommand != null)
			{
				m_bReadOnly = m_ParentFieldCommand.ReadOnly;
				m_bLocked = m_ParentFieldCommand.Locked;
				m_bHideOnScreen = m_ParentFieldCommand.HideOnScreen;
				m_bHideOnPrinter = m_ParentFieldCommand.HideOnPrinter;
				m_bNoCalc = m_ParentFieldCommand.NoCalc;
				m_HorzAlign = m_ParentFieldCommand.HorzAlign;
				m_iDisplayDecimalDigits = m_ParentFieldCommand.DisplayDecimalDigits;
				m_iRoundNumber = m_ParentFieldCommand.RoundNumber;
				m_bRoundByFive = m_ParentFieldCommand.RoundByFive;
				m_bForceNumberSign = m_ParentFieldCommand.ForceNumberSign;
				m_bEnterSkip = m_ParentFieldCommand.EnterSkip;
				m_bNumber = m_ParentFieldCommand.Number;
				m_bCommas = m_ParentFieldCommand.Commas;
				m_bRoundWhole = m_ParentFieldCommand.RoundWhole;
				m_iDisplayDecimalDigits = m_ParentFieldCommand.DisplayDecimalDigits;
			}
			else if (m_ParentFieldCommand == null)
			{
				m_bReadOnly = false;
				m_bLocked = false;
				m_bHideOnScreen = false;
				m_bHideOnPrinter = false;
				m_bNoCalc = false;
				m_HorzAlign = HorzAligns.Left;
				m_iDisplayDecimalDigits = 2;
				m_iRoundNumber = 2;
				m_bRoundByFive = false;
				m_bForceNumberSign = false;
				m_bEnterSkip = false;
				m_bNumber = false;
				m_bCommas = false;
				m_bRoundWhole = false;
				m_bCommas = false;
			}
		}

		public void CopyToFieldsMemberValues(BaseFieldCommand a_Field)
		{
			// A null field is ignored. Otherwise each of the fourteen settings goes to the field
			// through its Set method, and this object's own parent plays no part.
			if (a_Field != null)
			{
				a_Field.SetReadOnly(m_bReadOnly);
				a_Field.SetLocked(m_bLocked);
				a_Field.SetHideOnScreen(m_bHideOnScreen);
				a_Field.SetHideOnPrinter(m_bHideOnPrinter);
				a_Field.SetNoCalc(m_bNoCalc);
				a_Field.SetHorzAlign(m_HorzAlign);
				a_Field.SetDisplayDecimalDigits(m_iDisplayDecimalDigits);
				a_Field.SetRoundNumber(m_iRoundNumber);
				a_Field.SetRoundByFive(m_bRoundByFive);
				a_Field.SetForceNumberSign(m_bForceNumberSign);
				a_Field.SetEnterSkip(m_bEnterSkip);
				a_Field.SetNumber(m_bNumber);
				a_Field.SetCommas(m_bCommas);
				a_Field.SetRoundWhole(m_bRoundWhole);
			}
		}

		public FieldOverrides Copy(BaseFieldCommand a_ParentFieldCommand)
		{
			// The clone gets its parent only after Copy has returned it with none.
			FieldOverrides fieldOverrides = Copy();
			fieldOverrides.ParentFieldCommand = a_ParentFieldCommand;

			return fieldOverrides;
		}

		public FieldOverrides Copy()
		{
			// HasOverrides isn't carried over, so the clone starts with it false and with a null
			// parent.
			FieldOverrides fieldOverrides = new FieldOverrides();

			fieldOverrides.m_ParentFieldCommand = null;
			fieldOverrides.m_bReadOnly = m_bReadOnly;
			fieldOverrides.m_bLocked = m_bLocked;
			fieldOverrides.m_bHideOnScreen = m_bHideOnScreen;
			fieldOverrides.m_bHideOnPrinter = m_bHideOnPrinter;
			fieldOverrides.m_bNoCalc = m_bNoCalc;
			fieldOverrides.m_HorzAlign = m_HorzAlign;
			fieldOverrides.m_iDisplayDecimalDigits = m_iDisplayDecimalDigits;
			fieldOverrides.m_iRoundNumber = m_iRoundNumber;
			fieldOverrides.m_bRoundByFive = m_bRoundByFive;
			fieldOverrides.m_bForceNumberSign = m_bForceNumberSign;
			fieldOverrides.m_bEnterSkip = m_bEnterSkip;
			fieldOverrides.m_bNumber = m_bNumber;
			fieldOverrides.m_bCommas = m_bCommas;
			fieldOverrides.m_bRoundWhole = m_bRoundWhole;

			return fieldOverrides;
		}

		public bool OverridesChangedFromDefault()
		{
			bool bOverridesChangedFromDefault = false;
			// With a parent, one differing setting out of the fourteen is enough to return true:
			// an override DisplayDecimalDigits of 3 against the parent's 2 does it.
			if (m_ParentFieldCommand != null)
			{
				bOverridesChangedFromDefault =
					(m_bReadOnly != m_ParentFieldCommand.ReadOnly ||
					m_bLocked != m_ParentFieldCommand.Locked ||
					m_bHideOnScreen != m_ParentFieldCommand.HideOnScreen ||
					m_bHideOnPrinter != m_ParentFieldCommand.HideOnPrinter ||
					m_bNoCalc != m_ParentFieldCommand.NoCalc ||
					m_HorzAlign != m_ParentFieldCommand.HorzAlign ||
					m_iDisplayDecimalDigits != m_ParentFieldCommand.DisplayDecimalDigits ||
					m_iRoundNumber != m_ParentFieldCommand.RoundNumber ||
					m_bRoundByFive != m_ParentFieldCommand.RoundByFive ||
					m_bForceNumberSign != m_ParentFieldCommand.ForceNumberSign ||
					m_bEnterSkip != m_ParentFieldCommand.EnterSkip ||
					m_bNumber != m_ParentFieldCommand.Number ||
					m_bCommas != m_ParentFieldCommand.Commas ||
					m_bRoundWhole != m_ParentFieldCommand.RoundWhole);
			}
			else // m_ParentFieldCommand == null means the overrides still need to be initialized, so the overrides can be used to initialize the real field on request
			{
				bOverridesChangedFromDefault = m_bHasOverrides;
			}

			return bOverridesChangedFromDefault;
		}

		public XmlNode ToXml(XmlDocument a_Document, string a_strTagName)
		{
			// The element carries all fourteen settings, with flags written by bool.ToString as
			// True or False and HorzAlign by enum name, so FromXml can read them back.
			XmlNode fieldOverridesXmlNode = a_Document.CreateElement(a_strTagName);
			if (fieldOverridesXmlNode != null)
			{
				XmlAttribute readOnlyAttribute = a_Document.CreateAttribute("readOnly");
				if (readOnlyAttribute != null)
				{
					readOnlyAttribute.Value = m_bReadOnly.ToString();
					fieldOverridesXmlNode.Attributes.Append(readOnlyAttribute);
				}

				XmlAttribute lockedAttribute = a_Document.CreateAttribute("locked");
				if (lockedAttribute != null)
				{
					lockedAttribute.Value = m_bLocked.ToString();
					fieldOverridesXmlNode.Attributes.Append(lockedAttribute);
				}

				XmlAttribute hideOnScreenAttribute = a_Document.CreateAttribute("hideOnScreen");
				if (hideOnScreenAttribute != null)
				{
					hideOnScreenAttribute.Value = m_bHideOnScreen.ToString();
					fieldOverridesXmlNode.Attributes.Append(hideOnScreenAttribute);
				}

				XmlAttribute hideOnPrinterAttribute = a_Document.CreateAttribute("hideOnPrinter");
				if (hideOnPrinterAttribute != null)
				{
					hideOnPrinterAttribute.Value = m_bHideOnPrinter.ToString();
					fieldOverridesXmlNode.Attributes.Append(hideOnPrinterAttribute);
				}

				XmlAttribute noCalcAttribute = a_Document.CreateAttribute("noCalc");
				if (noCalcAttribute != null)
				{
					noCalcAttribute.Value = m_bNoCalc.ToString();
					fieldOverridesXmlNode.Attributes.Append(noCalcAttribute);
				}

				XmlAttribute horzAlignAttribute = a_Document.CreateAttribute("horzAlign");
				if (horzAlignAttribute != null)
				{
					horzAlignAttribute.Value = m_HorzAlign.ToString();
					fieldOverridesXmlNode.Attributes.Append(horzAlignAttribute);
				}

				XmlAttribute displayDecimalDigitsAttribute = a_Document.CreateAttribute("displayDecimalDigits");
				if (displayDecimalDigitsAttribute != null)
				{
					displayDecimalDigitsAttribute.Value = m_iDisplayDecimalDigits.ToString();
					fieldOverridesXmlNode.Attributes.Append(displayDecimalDigitsAttribute);
				}

				XmlAttribute roundNumberAttribute = a_Document.CreateAttribute("roundNumber");
				if (roundNumberAttribute != null)
				{
					roundNumberAttribute.Value = m_iRoundNumber.ToString();
					fieldOverridesXmlNode.Attributes.Append(roundNumberAttribute);
				}

				XmlAttribute roundByFiveAttribute = a_Document.CreateAttribute("roundByFive");
				if (roundByFiveAttribute != null)
				{
					roundByFiveAttribute.Value = m_bRoundByFive.ToString();
					fieldOverridesXmlNode.Attributes.Append(roundByFiveAttribute);
				}

				XmlAttribute forceNumberSignAttribute = a_Document.CreateAttribute("forceNumberSign");
				if (forceNumberSignAttribute != null)
				{
					forceNumberSignAttribute.Value = m_bForceNumberSign.ToString();
					fieldOverridesXmlNode.Attributes.Append(forceNumberSignAttribute);
				}

				XmlAttribute enterSkipAttribute = a_Document.CreateAttribute("enterSkip");
				if (enterSkipAttribute != null)
				{
					enterSkipAttribute.Value = m_bEnterSkip.ToString();
					fieldOverridesXmlNode.Attributes.Append(enterSkipAttribute);
				}

				XmlAttribute numberAttribute = a_Document.CreateAttribute("number");
				if (numberAttribute != null)
				{
					numberAttribute.Value = m_bNumber.ToString();
					fieldOverridesXmlNode.Attributes.Append(numberAttribute);
				}

				XmlAttribute commasAttribute = a_Document.CreateAttribute("commas");
				if (commasAttribute != null)
				{
					commasAttribute.Value = m_bCommas.ToString();
					fieldOverridesXmlNode.Attributes.Append(commasAttribute);
				}

				XmlAttribute roundWholeAttribute = a_Document.CreateAttribute("roundWhole");
				if (roundWholeAttribute != null)
				{
					roundWholeAttribute.Value = m_bRoundWhole.ToString();
					fieldOverridesXmlNode.Attributes.Append(roundWholeAttribute);
				}
			}

			return fieldOverridesXmlNode;
		}

		public bool FromXml(XmlNode a_XmlNode)
		{
			// bRetVal is never set to true, so the method returns false for every input, including
			// a successful read.
			bool bRetVal = false;
			if (a_XmlNode != null)
			{
				// A null node changes nothing. Missing attributes leave their setting as it was,
				// so only present ones overwrite.
				XmlAttribute readOnlyAttribute = a_XmlNode.Attributes["readOnly"];
				if (readOnlyAttribute != null)
				{
					// bool.Parse ignores case, so True and true both work; any other text throws
					// FormatException, and the settings read before it stay changed.
					m_bReadOnly = bool.Parse(readOnlyAttribute.Value);
				}

				XmlAttribute lockedAttribute = a_XmlNode.Attributes["locked"];
				if (lockedAttribute != null)
				{
					m_bLocked = bool.Parse(lockedAttribute.Value);
				}

				XmlAttribute hideOnScreenAttribute = a_XmlNode.Attributes["hideOnScreen"];
				if (hideOnScreenAttribute != null)
				{
					m_bHideOnScreen = bool.Parse(hideOnScreenAttribute.Value);
				}

				XmlAttribute hideOnPrinterAttribute = a_XmlNode.Attributes["hideOnPrinter"];
				if (hideOnPrinterAttribute != null)
				{
					m_bHideOnPrinter = bool.Parse(hideOnPrinterAttribute.Value);
				}

				XmlAttribute noCalcAttribute = a_XmlNode.Attributes["noCalc"];
				if (noCalcAttribute != null)
				{
					m_bNoCalc = bool.Parse(noCalcAttribute.Value);
				}

				XmlAttribute horzAlignTypeAttribute = a_XmlNode.Attributes["horzAlign"];
				if (horzAlignTypeAttribute != null)
				{
					// Enum.Parse matches HorzAligns names case-sensitively and also accepts
					// numbers; an unknown name throws ArgumentException.
					m_HorzAlign = (HorzAligns)Enum.Parse(typeof(HorzAligns), horzAlignTypeAttribute.Value);
				}

				XmlAttribute displayDecimalDigitsAttribute = a_XmlNode.Attributes["displayDecimalDigits"];
				if (displayDecimalDigitsAttribute != null)
				{
					// int.Parse throws on non-numeric text, in the same way bool.Parse does above.
					m_iDisplayDecimalDigits = int.Parse(displayDecimalDigitsAttribute.Value);
				}

				XmlAttribute roundNumberAttribute = a_XmlNode.Attributes["roundNumber"];
				if (roundNumberAttribute != null)
				{
					m_iRoundNumber = int.Parse(roundNumberAttribute.Value);
				}

				XmlAttribute roundByFiveAttribute = a_XmlNode.Attributes["roundByFive"];
				if (roundByFiveAttribute != null)
				{
					m_bRoundByFive = bool.Parse(roundByFiveAttribute.Value);
				}

				XmlAttribute forceNumberSignAttribute = a_XmlNode.Attributes["forceNumberSign"];
				if (forceNumberSignAttribute != null)
				{
					m_bForceNumberSign = bool.Parse(forceNumberSignAttribute.Value);
				}

				XmlAttribute enterSkipAttribute = a_XmlNode.Attributes["enterSkip"];
				if (enterSkipAttribute != null)
				{
					m_bEnterSkip = bool.Parse(enterSkipAttribute.Value);
				}

				XmlAttribute numberAttribute = a_XmlNode.Attributes["number"];
				if (numberAttribute != null)
				{
					m_bNumber = bool.Parse(numberAttribute.Value);
				}

				XmlAttribute commasAttribute = a_XmlNode.Attributes["commas"];
				if (commasAttribute != null)
				{
					m_bCommas = bool.Parse(commasAttribute.Value);
				}

				XmlAttribute roundWholeAttribute = a_XmlNode.Attributes["roundWhole"];
				if (roundWholeAttribute != null)
				{
					m_bRoundWhole = bool.Parse(roundWholeAttribute.Value);
				}
			}

			return bRetVal;
		}
	}
}
