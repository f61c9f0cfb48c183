/*
 * Defines the enumerations shared by the appraisal report library: rule-set and comparable-manager
 * kinds, sketch area bit flags, photo and form categories, measurement units, adjustment and
 * threshold kinds, spell-check scope, default form files, mobile sources, dialog state and order
 * form layouts. The types are independent of one another. Where a value is given explicitly it
 * fixes the integer that name carries; elsewhere C# numbers members from zero in declaration
 * order.
 */
using System;
using eldefen.Appraisal.Report;

namespace eldefen.Appraisal.Report {
	/// <summary>
	/// Appraisal Report Library Enums
	/// </summary>

	/*===========================================================================*/
	public enum RuleSetType
	{
		/// <summary>
		/// Numbering starts at 1, so default(RuleSetType), which is 0, matches no named member.
		/// </summary>
		Internal	= 1,
		XOMPlugin	= 2
	} // end enum


	/*===========================================================================*/
	public enum CompManagerType
	{
		/// <summary>
		/// None is 0, so an unset CompManagerType field defaults to None.
		/// </summary>
		None		= 0,
		Comparable	= 1,
		Listing		= 2,
		Rental		= 3
	} // end enum


	/*===========================================================================*/
	[Flags]
	public enum SketchAreaStates
	{
		/// <summary>
		/// Each member is a distinct bit, so several areas can be held in one value; for example,
		/// FirstFloor | Garage is 1 | 16 = 17. There is no member for 0, which means no area.
		/// </summary>
		FirstFloor			= 1,
		SecondFloor			= 1 << 1,
		ThirdFloor			= 1 << 2,
		Basement			= 1 << 3,
		Garage				= 1 << 4,
		TotalLivingArea		= 1 << 5,
		TotalBuildingArea	= 1 << 6,
		SiteArea			= 1 << 7
	} // end enum


	/*===========================================================================*/
	// SaveReportSubItemType is in SaveReportSubItemType.cs (the save order the save code uses).


	/*===========================================================================*/
	public enum PhotoFormType
	{
		/// <summary>
		/// These members have no explicit values, so None is 0 and Additional is 10; reordering the
		/// members changes their numbers.
		/// </summary>
		None,
		Subject,
		SubjectInterior,
		SubjectOther,
		Comparables,
		Rentals,
		Listings,
		Sketch,
		Map,
		Scanned,
		Additional
	} // end enum


	/*===========================================================================*/
	public enum PhotoTypes
	{
		/// <summary>
		/// Numbering starts at 1, so 0 is not a named photo type.
		/// </summary>
		SubjectFront	= 1,
		SubjectRear		= 2,
		SubjectStreet	= 3,
		SubjectOther	= 4,
		SubjectInterior	= 5,
		Comparable		= 6,
		Rental			= 7,
		Listing			= 8
	} // end enum


	/*===========================================================================*/
	public enum UnitType
	{
		None		= 0,
		SqFt		= 1,
		Acre		= 2
	} // end enum


	/*===========================================================================*/
	public enum AdjType
	{
		/// <summary>
		/// Dollar and Percent have the same numbers as in ThresholdType, but the third value
		/// differs: SFPercent here and Unit there.
		/// </summary>
		Dollar		= 0,
		Percent		= 1,
		SFPercent	= 2
	} // end enum


	/*===========================================================================*/
	public enum NegAdjType
	{
		None,
		Date,
		Age
	} // end enum


	/*===========================================================================*/
	public enum ThresholdType
	{
		Dollar		= 0,
		Percent		= 1,
		Unit		= 2
	} // end enum


	/*===========================================================================*/
	public enum SpellCheckOptions
	{
		CurrentField,
		CurrentForm,
		WholeReport,
		SuppliedAddendum
	}


	/*===========================================================================*/
	public enum DefaultFormFile
	{
		AddPage,
		SubjGridlet,
		SubjGridletX,
		CompGridlet,
		CompGridletX
	} // end enum


	/*===========================================================================*/
	public enum MobileSource
	{
		Android,
		iPhone,
		iPad
	} // end enum


	/*===========================================================================*/
	public enum DialogState
	{
		Expanded,
		Collapsed
	} // end enum

	/*===========================================================================*/
	public enum OrderFormMode
	{
		/// <summary>
		/// Members are numbered implicitly from 0, so inserting a member anywhere but the end
		/// shifts the number of every member after it.
		/// </summary>
		OFM_LongOrderForm,
		OFM_ShortOrderForm,
		OFM_XSOMOrderForm,
		OFM_XSOMOrderFormLGMap,				// Large Google Map
		OFM_XSOMOrderFormMap,
		OFM_XSOMOrderFormContacts,
		OFM_XSOMOrderFormLGMapContacts,
		OFM_XSOMOrderFormMapContacts,
		OFM_XSOMOrderFormBilling,
		OFM_XSOMOrderFormLGMapBilling,
		OFM_XSOMOrderFormMapBilling,
		OFM_XSOMOrderFormContactsBilling,
		OFM_XSOMOrderFormLGMapContactsBilling,
		OFM_XSOMOrderFormMapContactsBilling,
		OFM_XSOMOrderFormGeneral,
		OFM_XSOMOrderFormLGMapGeneral,
		OFM_XSOMOrderFormMapGeneral,
		OFM_XSOMOrderFormContactsGeneral,
		OFM_XSOMOrderFormLGMapContactsGeneral,
		OFM_XSOMOrderFormMapContactsGeneral,
		OFM_XSOMOrderFormBillingGeneral,
		OFM_XSOMOrderFormLGMapBillingGeneral,
		OFM_XSOMOrderFormMapBillingGeneral,
		OFM_XSOMOrderFormContactsBillingGeneral,
		OFM_XSOMOrderFormLGMapContactsBillingGeneral,
		OFM_XSOMOrderFormMapContactsBillingGeneral
	} // end enum

} // end namespace
