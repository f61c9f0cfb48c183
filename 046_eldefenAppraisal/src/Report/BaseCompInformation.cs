using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using eldefen.Appraisal.Report;
using System.Xml;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.DataValues;
using ReportLibrary.Engines.Rendering;
using System.IO;

namespace eldefen.Appraisal.Report
{
    public abstract partial class BaseCompInformation
    {
        /// <summary>
        /// Per-comp field collections are kept in two parallel lists, one for comp fields and one
        /// for adjustment fields. VerifyCompFieldsList appends to both together, so entry n of each
        /// list belongs to the same comp.
        /// </summary>
        private ReportEngineControl m_oReportControl;
        private int m_nCompPhotoSlots;
        private alaReport m_oParentReport;
        private string m_strFormSuffix;
        private string m_strCompFieldPrefix;
        private List<FieldCollection> m_oCompFieldList;     // collections of comparable fields for each comp
        private List<FieldCollection> m_oCompAdjFieldList;  // collections of comparable adjustment fields for each comp
        private DefaultPhotoForm m_DefCompPhotoForm;
        /// <summary>
        /// A null strFormSuffix makes GetCompForms and GetFormContainingComp accept every comp
        /// form. The photo slot count starts at zero. The default photo form and the report control
        /// are left for subclasses to set.
        /// </summary>
        public BaseCompInformation(alaReport oReport, string strFormSuffix, string strCompFieldPrefix)
        {
            m_strFormSuffix = strFormSuffix;
            m_strCompFieldPrefix = strCompFieldPrefix;
            m_oCompFieldList = new List<FieldCollection>();
            m_oCompAdjFieldList = new List<FieldCollection>();
            m_oParentReport = oReport;
        }
        #region Public Interfaces
        public virtual int CompPhotoSlots
        {
            get
            {
                return m_nCompPhotoSlots;

            }
            // Rounds up to a multiple of 3 and caps the result at 28. For example, 4 and 5 become
            // 6, 7 becomes 9, 26 becomes 27, and 28 or more becomes 28. Negative values pass
            // through unchanged, because C# remainders keep the sign of the dividend.
            set
            {
                if (value % 3 == 1) m_nCompPhotoSlots = Math.Min(value + 2, 28);
                else if (value % 3 == 2) m_nCompPhotoSlots = Math.Min(value + 1, 28);
                else m_nCompPhotoSlots = Math.Min(value, 28);
            }
        }

        public virtual string AdditionalCompsFormFile
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The base class ignores assigned values and always reports zero. Subclasses that track
        /// comps override both accessors.
        /// </summary>
        public virtual int Comps
        {
            get
            {
                return 0;
            }
            set
            { }
        }
        protected abstract int GetFirstCompFromForm(FormCommand oFC);
        protected abstract void SetFormFirstComp(FormCommand oFC, int nFirstComp);
        protected abstract int GetCompCountFromForm(FormCommand oFC);
        protected abstract int EngineCompCount { get; set; }
        public abstract bool IsCompPhotoForm(FormCommand oFrm);
        public abstract bool IsCompPhotoForm(XmlNode oFormDef, string strSecCode);
        public abstract FormCommand GetFormContainingComp(int nComp, bool bAddIfNotFound);
        #endregion

        #region Protected & Internal Interfaces
        protected alaReport ParentReport
        {
            get { return m_oParentReport; }
            set { m_oParentReport = value; }
        }

        protected ReportEngine ReportEngine
        {
            get { return m_oParentReport.ReportEngine; }
            set { m_oParentReport.ReportEngine = value; }
        }
        protected ReportEngineControl ReportControl
        {
            get { return m_oReportControl; }
            set { m_oReportControl = value; }
        }
        protected List<FieldCollection> CompsFieldList
        {
            get { return m_oCompFieldList; }
            set { m_oCompFieldList = value; }
        }
        protected List<FieldCollection> CompsAdjFieldList
        {
            get { return m_oCompAdjFieldList; }
            set { m_oCompAdjFieldList = value; }
        }
        protected DefaultPhotoForm DefaultCompPhotoForm
        {
            get { return m_DefCompPhotoForm; }
            set { m_DefCompPhotoForm = value; }
        }
        #endregion
        #region Protected & Internal Methods
        /// <summary>
        /// Ensure that our comp fields are synchronized with our base
        /// report engine comp forms
        /// </summary>
        protected void VerifyCompFieldsList()
        {
            // Forms are placed by their first comp number, so every first comp must be 0 to 5, and
            // a two-comp form also takes the next slot. When two forms claim the same slot, the
            // one later in the list keeps it and the other is deleted below.
            List<FormCommand> oCompForms = GetCompForms();
            if (oCompForms == null) oCompForms = new List<FormCommand>();
            FormCommand[] oEndForms = new FormCommand[6];
            
            for (int nIndex = 0; nIndex < oEndForms.Length; nIndex++)
            {
                if (nIndex < oCompForms.Count)
                {
                    int nFirstComp = GetFirstCompFromForm(oCompForms[nIndex]);
                    int nCompCount = GetCompCountFromForm(oCompForms[nIndex]);
                    // put the lower comp at the first location
                    oEndForms[nFirstComp] = oCompForms[nIndex];
                    if (nCompCount == 2)
                        // put the higher comp at the second location
                        oEndForms[nFirstComp + 1] = oCompForms[nIndex];
                }
            }

            // now build our collections off of the ordered array
            for (int nIndex = 0; nIndex < oEndForms.Length; nIndex++)
            {
                if (oEndForms[nIndex] != null)
                {
                    int nEndFormComp = GetFirstCompFromForm(oEndForms[nIndex]);
                    // Only a form's own first slot creates collections; the second slot of a
                    // two-comp form does not. Collections are appended, not inserted. List
                    // position therefore matches comp number only when first comps run 0, 1, 2
                    // without gaps.
                    if (nEndFormComp == nIndex)
                    {
                        // got a new comp -- make sure a field collection exists
                        if (nIndex >= m_oCompFieldList.Count)
                        {
                            // Each new comp gets two collections, both seeded from the subject
                            // fields. One uses the comp prefix and the other the comp prefix
                            // followed by the adjustments prefix. FixParentFieldState carries over
                            // their auto-text fields.
                            FieldCollection fSource = ReportEngine.FieldCollections[FieldCollection.SubjectFieldsKey];
                            FieldCollection fTarget = new FieldCollection(nIndex);
                            fSource.EnsureAllReportEngineFields(m_strCompFieldPrefix + " ");
                            FixParentFieldState(fSource, fTarget);
                            ReportEngine.FieldCollections.AddFieldCollection(fTarget.Key, fTarget);
                            m_oCompFieldList.Add(fTarget);

                            // also need to make sure we have an adjustment collection
                            fSource = ReportEngine.FieldCollections[FieldCollection.SubjectFieldsKey];
                            fTarget = new FieldCollection(nIndex + FieldCollection.AdjustmentsIndex);
                            fSource.EnsureAllReportEngineFields(m_strCompFieldPrefix + " " + alaReport.AdjustmentsPrefix + " ");
                            FixParentFieldState(fSource, fTarget);
                            ReportEngine.FieldCollections.AddFieldCollection(fTarget.Key, fTarget);
                            m_oCompAdjFieldList.Add(fTarget);

                        }
                    }
                }
            }
            
            // delete forms we were not looking for
            foreach (FormCommand fc in oCompForms)
             {
                 // A form is deleted when the slot for its first comp ended up holding a different
                 // form, for example the earlier of two forms with the same first comp.
                 int nComp = GetFirstCompFromForm(fc);
                 if (oEndForms[nComp] != fc)
                 {
                     fc.TagUniqueName = fc.UNID;
                     ReportEngineControl.DeleteElement(ReportEngine.Units[0], fc);
                 }
             }
            if (ParentReport.ProjectHasBeenMerged)
                // If the project is merged (meaning that it uses templateOutputPages.xml for all of its comps), the VerifyCompFieldsList 
                // method needs to only be called once, (because modifying the number of comps too many times
                // would cause unnecessary errors), so call pagebreak function only once
                ReportEngine.RunMergeScript();
            else
                // "PhotoPages" scripts must be run after forms are deleted
                // or we run the risk of delete out field file references
                // that are the parents of our photo pages themselves
                ReportEngine.RunMergeScript((int)PhotoTypes.SubjectPhotos);
        }
        /// <summary>
        /// Reset our comp field list so we must scan all
        /// report forms to re-establish our comp field
        /// list
        /// </summary>
        public void ResetCompFieldsList()
        {
            // Only the local lists are replaced. Collections already added to
            // ReportEngine.FieldCollections stay registered there.
            m_oCompFieldList = new List<FieldCollection>();
            m_oCompAdjFieldList = new List<FieldCollection>();
        }
        internal virtual bool BuildCompsFieldCollections(int nComp, bool bAddIfNotFound)
        {
            return false;
        }
        /// <summary>
        /// Set the explicit number of comps you want to display on the report
        /// Note - Currently has a limit of 6 comps
        /// </summary>
        /// <returns>Boolean value that is true on success</returns>
        public virtual bool SetComps(int nComps, bool bDynamicCompForms, bool bDynamicPhotoPages)
        {
            return false;
        }

        public virtual void RecalculateComps()
        {

        }

        public virtual void RecalculateCompPhotoSlots()
        {

        }
        protected bool IsCompPhotoForm(XmlNode oFormDef, string strType, string strSecCode)
        {
            if (alaReport.IsCompPhotoForm(oFormDef, strType, strSecCode))
            {
                // It is iff the form DD_Type is set, otherwise it's just a PHOTO form from the original implementation.
                XmlNode oDesc = oFormDef.SelectSingleNode("DD_Type");
                return oDesc != null;
            }
            return false;
        }
        /// <summary>
        /// Provides the 0 is based index of the next unlinked comp photo slot
        /// </summary>
        /// <param name="oExcludeForm">This form will be ignored for the purposes
        /// of comp photo slot tabulation</param>
        /// <returns>0 is based index of next unlinked comp photo slot</returns>

        public virtual int GetNextUnlinkedCompsPhotoSlot(FormCommand oExcludeForm)
        {
            // iterate over our slot forms and determine which is the FIRST
            // one that has one of its photo slots empty
            List<FormCommand> oPhotoForms = GetCompPhotoForms();

            // iterate through all of our photo forms
            foreach (FormCommand oCandidateForm in oPhotoForms)
            {
                // don't evaluate the form that should be ignored
                if (oCandidateForm != oExcludeForm)
                {
                    // get a collection of all images contained in the form
                    List<ImageCommand> oFormImages = oCandidateForm.FindCommands<ImageCommand>();

                    // iterate through each image
                    for (int nImageIndex = 0; nImageIndex < oFormImages.Count; nImageIndex++)
                    {
                        // if this image does not have a valid linked object id, we
                        // have found an unlinked comp photo slot
                        if (!oFormImages[nImageIndex].HasLinkedObject)
                        {
                            // return the index of this empty slot
                            return EngineCompCount + GetFirstCompFromForm(oCandidateForm) + nImageIndex;
                        }
                    }
                }
            }

            // all of our slot forms have all of their slots populated
            // or we have no forms -- add a new slot form

            // NOTE: We are assuming that this is a new txResidentialAppraisal.xml report
            PhotoPageCommand pp = new PhotoPageCommand(ParentReport);
            // At least one CompPhotos form definition is required. A DD_NumbersOfSlots element on
            // the first definition marks merged forms. Merged forms take their page layout from
            // the output template, with the frame moved to the origin. Other reports use the
            // default photo form header.
            List<XmlNode> compForms = ParentReport.GetFormDefinitionsByType(PhotoTypes.CompPhotos);
            bool usesMergedForms = compForms[0].SelectSingleNode("DD_NumbersOfSlots") != null;
            if (usesMergedForms)
            {
                pp.FindOutputTemplateString(ParentReport.GetReportFormPath(compForms[0].SelectSingleNode("Path").InnerText), PhotoTypes.CompPhotos, false);
                if (pp.Frame != null)
                    pp.Frame.X = pp.Frame.Y = 0;
            }
            else
                pp.Header = DefaultCompPhotoForm.HeaderTemplate;

            pp.Footer = DefaultCompPhotoForm.FooterTemplate;
            pp.Title = alaReport.CompPhotoTitle;

            ParentReport.ReportEngine.Units[0].Pages.Add(pp);

            // A new page adds six slots, and the returned index is the first of them. Example:
            // with EngineCompCount 6 and 12 slots before, the slots become 18 and the call returns
            // 18.
            CompPhotoSlots = CompPhotoSlots + 6;

            // now we can return our index of our recently added slot
            return EngineCompCount + CompPhotoSlots - 6;
        }
        public virtual int GetNextUnlinkedCompSlot(FormCommand oExcludeForm)
        {
            return 0;
        }
        /// <summary>
        /// When a suffix is set and nothing matches it, null is returned rather than an empty list.
        /// With no suffix, the list comes back unfiltered.
        /// </summary>
        public virtual List<FormCommand> GetCompForms()
        {
            // Get our report forms
            // return only those with a descriptior command
            List<FormCommand> oFC = ParentReport.GetReportFormsByType(PhotoTypes.Comps);

            if (oFC != null && m_strFormSuffix != null)
            {
                FormCommand tmpForm;
                // Removal runs from the end so that RemoveAt does not shift entries that have not
                // been visited yet.
                for (int i = oFC.Count - 1; i >= 0; i--)
                {
                    tmpForm = oFC[i];
                    if (!tmpForm.TagUniqueName.EndsWith(m_strFormSuffix))
                        oFC.RemoveAt(i);
                }
                if (oFC.Count < 1)
                    // there's none here
                    oFC = null;
            }

            return oFC;
        }

        public virtual List<FormCommand> GetCompPhotoForms()
        {
            // Forms tagged with the CompPhotos descriptor type take priority. The lookup by form
            // type is used only when none are found.
            List<FormCommand> oForms = ReportEngine.FindReportDescriptionFormsByType<FormCommand>("CompPhotos");
            if (oForms == null || oForms.Count == 0)
                oForms = ParentReport.GetReportFormsByType(PhotoTypes.CompPhotos);

            return oForms;
        }

        /// <summary>
        /// Returns the first form that matches the suffix and is not a comp photo form, or null
        /// when none does.
        /// </summary>
        public virtual FormCommand GetFormContainingComp(int nComp)
        {
            List<FormCommand> oFC = ParentReport.GetReportFormsByType(PhotoTypes.Comps);
            foreach (FormCommand oFrm in oFC)
            {
                // The comps pages in standardResidentialAppraisal.xml all have a blank "Type". As long as the arule tags are not used, all of these forms belong.
                if ((m_strFormSuffix == null || oFrm.TagUniqueName.EndsWith(m_strFormSuffix)) && IsCompPhotoForm(oFrm) == false)
                {
                    return oFrm;
                }
            }

            return null;
        }

        public virtual FormCommand GetFormContainingCompPhoto(int nComp)
        {
            return GetFormContainingCompPhoto(nComp, false);
        }

        /// <summary>
        /// A form covers comps from its first comp through its first comp plus its count minus one.
        /// When nothing covers nComp and adding is allowed, a new form is cloned from the last one,
        /// but only if nComp lies past six comps per existing form. Example: with two forms, a form
        /// is added only for nComp 12 or higher. It is named COMP12 plus the suffix, described as
        /// COMP 13 to 18, and adds six photo slots. Below that bound, null is returned.
        /// </summary>
        public virtual FormCommand GetFormContainingCompPhoto(int nComp, bool bAddIfNotFound)
        {
            // return only those forms that are explicitly sequenced starting
            // with the zero indexed comp number provided
            List<FormCommand> oFC = GetCompPhotoForms();
            foreach (FormCommand oFrm in oFC)
            {
                int nFirstComp = GetFirstCompFromForm(oFrm);
                int nLastComp = nFirstComp + GetCompCountFromForm(oFrm) - 1;
                if (nComp >= nFirstComp && nComp <= nLastComp)
                    return oFrm;
            }

            if (bAddIfNotFound)
            {
                int nImageIndex = nComp;
                int nForms = oFC.Count;
                if (nImageIndex > (6 * nForms - 1))
                {
                    FormCommand oLastForm = oFC[nForms - 1];
                    FormCommand oNewForm = (FormCommand)oLastForm.Clone();
                    string strRoyalText = "COMP";
                    oNewForm.TagUniqueName = strRoyalText + (6 * nForms).ToString() + m_strFormSuffix;

                    DefaultCompPhotoForm.AddAlaRepPageBreakToForm(oNewForm);
                    oNewForm.ReportDescription = strRoyalText + " " + ((6 * nForms) + 1).ToString() + " to " + ((6 * nForms) + 6).ToString();

                    ReportEngine.Units[0].Pages.Add(oNewForm);

                    CompPhotoSlots = CompPhotoSlots + 6;

                    return oNewForm;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns every form with the CompPhotos descriptor type.
        /// </summary>
        public virtual List<FormCommand> GetFormsContainingCompPhoto(int nComp)
        {
            return ReportEngine.FindReportDescriptionFormsByType<FormCommand>("CompPhotos");
        }

        /// <summary>
        /// Updates the rich text header of the form with the given description
        /// </summary>
        /// <param name="oFrm"></param>
        /// <param name="strDesciption"></param>
        /// <returns></returns>
        public string MakeFormDescription(FormCommand oFrm, string strDesciption)
        {
            // now we need to update our Rich Text Header
            TXTextControl.TextControl oTX = new TXTextControl.TextControl();
            oTX.CreateControl();
            oTX.Load(oFrm.Header, TXTextControl.BinaryStreamType.XMLFormat);
            oTX.Text = strDesciption;
            oTX.Lines[0].Centered = true;
            oTX.Lines[1].Centered = true;
            MemoryStream ms = new MemoryStream();
            oTX.Save(ms, TXTextControl.BinaryStreamType.XMLFormat);
            // The saved XML is decoded as ASCII, so any byte above 127 is stored as a question
            // mark.
            string strRTF = new System.Text.ASCIIEncoding().GetString(ms.ToArray(), 0, (int)ms.Length);
            oFrm.Header = strRTF;
            oTX.Dispose();
            ms.Close();
            return strDesciption;
        }

        /// <summary>
        /// Retrieve a FieldCollection object that contains all comparable field values for the specifed comp index (0 is based)
        /// </summary>
        /// <param name="nComp">0 is based comp index</param>
        /// <returns>FieldCollection object (NOT null)</returns>
        public virtual FieldCollection GetCompFields(int nComp)
        {
            return GetCompFields(nComp, false);
        }
        public virtual FieldCollection GetCompFields(int nComp, bool bAddIfNotFound)
        {
            // return only those manual field collections that are explicitly
            // listed in this component's m_oCompFieldList collection

            // first we need to ensure that our field collection is
            // syncrhonized with the field declarations in the forms

            VerifyCompFieldsList();
            // Growth happens only when it is asked for and nComp is past the current list. Comps
            // goes up by one, and the form for nComp is fetched or added. That form's FormDef
            // carries the comp information list, whose first entry receives the form description.
            // The lists are checked again afterwards, so new collections appear only if the forms
            // now cover nComp.
            if (nComp >= m_oCompFieldList.Count && bAddIfNotFound)
            {
                // first we may need to add a new form

                Comps = Comps + 1;
                FormCommand oFC = GetFormContainingComp(nComp, bAddIfNotFound);

                // extract our FieldCollection
                FormDefCommand oC = oFC.FindCommands<FormDefCommand>()[0];

                // FormDef must have a collection.  If not, then it's a bug
                // and a crash is just fine.
                List<ReportLibrary.Ccase.Reports.BaseReport.CompInformation> oCompList = oC.FieldCollection.ExtractOrderedData<ReportLibrary.Ccase.Reports.BaseReport.CompInformation>();

                // now add this collection to the form definition and
                // we can let the SetComp logic do its magic
                oCompList[0].Descriptor = oC.ReportDescription;

                // these cases occur if comps / photos span multiple forms
                // i.e. if we have to create a new form
                if (oC.FieldCollections == null || oC.FieldCollections.Count < 1)
                {
                    oC.FieldCollections = new List<FormDefCommand.FieldCollectionRecord>();
                    FormDefCommand.FieldCollectionRecord oPayload = new FormDefCommand.FieldCollectionRecord();
                    oPayload.FirstField = null;
                    oPayload.TotalFields = 0;
                    oPayload.Data = oCompList;
                    oPayload.Key = FieldCollection.GenerateFieldCollectionKey(oC.ReportEngine.MainDocumentCommand, oC) + "-CompFields";
                    oC.FieldCollections.Add(oPayload);
                }
                else if (oC.FieldCollections[0].Data == null || !(oC.FieldCollections[0].Data is List<ReportLibrary.Ccase.Reports.BaseReport.CompInformation>) || (oC.FieldCollections[0].Data != null && oC.FieldCollections[0].Data.Count < 1))
                {
                    // Taken when the first record has no data, holds data of another type, or
                    // holds an empty list. Its key and data are replaced, and other records stay
                    // as they are.
                    oC.FieldCollections[0].Key = FieldCollection.GenerateFieldCollectionKey(oC.ReportEngine.MainDocumentCommand, oC) + "-CompFields";
                    oC.FieldCollections[0].Data = oCompList;
                }
                BuildCompsFieldCollections(nComp, bAddIfNotFound);
                VerifyCompFieldsList();
            }

            // since we explicitly build all our comp fields from
            // our comp forms, the index of our comp field list 
            // should always match our comp index
            if (nComp < m_oCompFieldList.Count)
                return m_oCompFieldList[nComp];

            // Reached when nComp is still beyond the list, even after an add.
            return null;
        }
        public virtual FieldCollection GetCompAdjustmentFields(int nComp)
        {
            return GetCompAdjustmentFields(nComp, false);
        }
        public virtual FieldCollection GetCompAdjustmentFields(int nComp, bool bAddIfNotFound)
        {
            // return only those manual field collections that are explicitly
            // listed in this component's m_oCompAdjFieldList collection

            // first we need to ensure that our field collection is
            // syncrhonized with the field declarations in the forms

            VerifyCompFieldsList();

            // Adjustment collections are created only in pairs with comp collections, so growth
            // goes through GetCompFields.
            if (nComp >= m_oCompAdjFieldList.Count && bAddIfNotFound)
            {
                // first we may need to add a new form
                GetCompFields(nComp, bAddIfNotFound);
            }
            if (nComp < m_oCompAdjFieldList.Count)
                return m_oCompAdjFieldList[nComp];

            return null;
        }
        public virtual bool DeleteComp(int nIndex, bool bClearPhotoIfExists)
        {
            return DeleteComp(nIndex, bClearPhotoIfExists, true);
        }

        public virtual bool DeleteComp(int nIndex, bool bClearPhotoIfExists, bool saveCompToWorkfile)
        {


            // this item is being deleted, which means that previous item photos will have to be moved to the left manually.
            // Originally this was done by copying fields round, but this brings many other headaches that can be gotten rid
            // of by simply popping off the right item.
            // When an item is explicitly deleted (and not by recalculating comps downward) we want to
            // shift our comp fields and files back towards 0.
            int nMaxComp = EngineCompCount + 6;
            // Each destination k reads comp k - nIndex + 6. Example: EngineCompCount 6 and nIndex
            // 2 give nMaxComp 12. Destination 2 reads 6, 3 reads 7, and so on up to 11, unless the
            // check below stops the loop when k reaches 6.
            for (int nIndexToCopy = nIndex; nIndexToCopy < nMaxComp; nIndexToCopy++)
            {
                // When k equals EngineCompCount, the field at k + 6 is inspected. Text after the
                // last space of its friendly name means a comp is there. In that case the last
                // comp and adjustment collections are dropped, its overflow image is optionally
                // removed, and the loop stops.
                if (nIndexToCopy == nMaxComp - 6) // 6 is the number of comps in each form
                {
                    string strCompName = ParentReport.GetFieldFileFieldByIndex(nIndexToCopy + 6, true).FriendlyName;
                    string strValue = strCompName.Substring(strCompName.LastIndexOf(' ') + 1);
                    if (strValue != "") // if there already is an item here (some possible last comps don't have forms
                    {
                        m_oCompAdjFieldList.RemoveAt(m_oCompAdjFieldList.Count - 1);
                        m_oCompFieldList.RemoveAt(m_oCompFieldList.Count - 1);
                        if (bClearPhotoIfExists)
                            this.ParentReport.RemoveComparableImageFileByOverflowIndex(nIndexToCopy + 6);

                        break;
                    }
                }

                // Photos move only when both flags are set; fields always move.
                if (bClearPhotoIfExists && saveCompToWorkfile)
                    this.CopyCompPhoto(nIndexToCopy - nIndex + 6, this, nIndexToCopy);
                this.CopyComp(nIndexToCopy - nIndex + 6, this, nIndexToCopy, saveCompToWorkfile);
            }

            RecalculateCompPhotoSlots();

            if (ParentReport.ProjectHasBeenMerged)
                // If the project is merged (meaning that it uses templateOutputPages.xml for all of its comps), the DeleteComp 
                // method needs to only be called once, so call pagebreak function only once
                ReportEngine.RunMergeScript();
            else
                // "PhotoPages" scripts must be run after forms are deleted
                // or we run the risk of delete out field file references
                // that are the parents of our photo pages themselves
                ReportEngine.RunMergeScript((int)PhotoTypes.NULL);
            return true;

        }
        public virtual bool CloneComp(int nIndex)
        {
            // This shifts items rightwards beginning after nIndex
            int nMaxComp = EngineCompCount+6;

            int nLastPopComp = this.GetLastPopulatedComp();
            // Walking downward means each source k - 6 is read before a later step overwrites it.
            // Example: with EngineCompCount 6 and nIndex 8, destinations 12 down to 9 read comps 6
            // down to 3.
            for (int nIndexToCopy = nMaxComp; nIndexToCopy >= nIndex+1; nIndexToCopy--)
            {
                this.CopyCompPhoto(nIndexToCopy - 6, this, nIndexToCopy);
                this.CopyComp(nIndexToCopy - 6, this, nIndexToCopy);
            }


            if (ParentReport.ProjectHasBeenMerged)
                // If the project is merged (meaning that it uses templateOutputPages.xml for all of its comps), the CloneComp 
                // method needs to only be called once, so call pagebreak function only once
                ReportEngine.RunMergeScript();
            else
                // "PhotoPages" scripts must be run after forms are deleted
                // or we run the risk of delete out field file references
                // that are the parents of our photo pages themselves
                ReportEngine.RunPhotoPageScript((int)PhotoTypes.Comps);

            return true;

        }

        public virtual void MoveComp(int nSource, int nTarget)
        {
        }

        public virtual bool InsertComp(int nIndex)
        {
            int nMaxComp = EngineCompCount + 6;
            int nLastComp = this.GetLastPopulatedComp();
            EnsureCompPhotoSlot(nLastComp + 1);

            // Shifts comps nIndex through nLastComp up by one. The walk goes downward so each
            // source is read before it is overwritten. nIndex is then emptied, both photo and
            // fields, for the new comp.
            for (int nIndexToCopy = nLastComp + 1; nIndexToCopy > nIndex; nIndexToCopy--)
            {
                this.CopyCompPhoto(nIndexToCopy - 1, this, nIndexToCopy);
                this.CopyComp(nIndexToCopy - 1, this, nIndexToCopy);
            }
            ClearCompPhoto(nIndex);
            ClearComp(nIndex, false);

            if (ParentReport.ProjectHasBeenMerged)
                // If the project is merged (meaning that it uses templateOutputPages.xml for all of its comps), the InsertComp 
                // method needs to only be called once, so call pagebreak function only once
                ReportEngine.RunMergeScript();
            else
                // "PhotoPages" scripts must be run after forms are deleted
                // or we run the risk of delete out field file references
                // that are the parents of our photo pages themselves
                ReportEngine.RunPhotoPageScript((int)PhotoTypes.Comps);
            return true;
        }

        public virtual bool SwapComps(int nFirstComp, int nSecondComp)
        {
            return false;
        }

        /// <summary>
        /// Only the last comp form is checked, and only when more than one form exists. A single
        /// form is never returned here.
        /// </summary>
        private FormCommand GetSxSForm()
        {
            FormCommand[] forms = ParentReport.GetReportFormsByType(PhotoTypes.Comps).ToArray();

            if (forms.Length > 1)
            {
                FormCommand frm = forms[forms.Length - 1];
                if (frm.TagUniqueName.EndsWith("SxS"))
                    return frm;
            }

            return null;
        }

        /// <summary>
        /// NewOrder[i] is the comp copied into position i. Without an SxS form, positions 0 to 5
        /// are used. With one, positions 2 to 7 are used, so NewOrder needs at least 8 entries.
        /// Positions whose entry already equals i minus the lower limit are left alone.
        /// </summary>
        public virtual bool RearrangeComps(int[] NewOrder)
        {
            int nUpperLimit = 6;
            int nLowerLimit = 0;
            bool isSxS = false;
            FormCommand SxS = GetSxSForm();

            if (SxS != null)
            {
                nUpperLimit += 2;
                nLowerLimit += 2;
                isSxS = true;
            }

            for (int i = nLowerLimit; i < nUpperLimit; i++)
            {
                if (i - nLowerLimit != NewOrder[i])
                {
                    // For SxS, we have cases where 8,7,2,3,4,5 gets sent to the function
                    // When isSxS is true, that piece of data's understanding is lost in the
                    // translation to CopyCompInformation.

                    // If the data is not in the expanded slot (first two positions)
                    if ((isSxS && NewOrder[i] >= 2) || !isSxS)
                    {
                        // Without SxS, and with SxS for entries of 2 or more, the entry is copied
                        // straight to position i without copying photos.
                        this.CopyCompInformation(NewOrder[i], this, i, false);
                    }
                    else
                    {
                        // Find the first slot that has empty address fields.
                        int emptyAddressSlot = -1;

                        // The scan picks the first slot whose field name at 6 + x has no text
                        // after its last space. It searches 2 to 7 with SxS and
                        // 0 to 5 without.
                        if (isSxS)
                        {
                            for (int x = 2; x < 8; x++)
                            {
                                string strAddress = ParentReport.GetFieldFileFieldByIndex(6 + x, true).FriendlyName;
                                if (strAddress.LastIndexOf(' ') == strAddress.Length - 1)
                                {
                                    emptyAddressSlot = x;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int x = 0; x < 6; x++)
                            {
                                string strAddress = ParentReport.GetFieldFileFieldByIndex(6 + x, true).FriendlyName;
                                if (strAddress.LastIndexOf(' ') == strAddress.Length - 1)
                                {
                                    emptyAddressSlot = x;
                                    break;
                                }
                            }
                        }

                        // Take that slot and put our item in it.
                        if (emptyAddressSlot >= 0)
                            this.CopyCompInformation(NewOrder[i], this, emptyAddressSlot, false);

                        // Copy the data that's in the expanded slot to where it belongs, not exclusive to the expanded slot.
                        this.CopyCompInformation(NewOrder[i] - 2, this, i);
                    }

                    // The below code copies the capability comps
                    this.CopyCustomCompInformation("COMP X CAP DEC", false, NewOrder[i], this, i, true);
                    this.CopyCustomCompInformation("COMP X MAKE", false, NewOrder[i], this, i, true);
                    this.CopyCustomCompInformation("COMP X MODEL", false, NewOrder[i], this, i, true);
                    this.CopyCustomCompInformation("COMP X CON", false, NewOrder[i], this, i, true);
                }
            }
            RecalculateCompPhotoSlots();

            if (ParentReport.ProjectHasBeenMerged)
                // If the project is merged (meaning that it uses templateOutputPages.xml for all of its comps), the RearrangeComps 
                // method needs to only be called once, so call pagebreak function only once
                ReportEngine.RunMergeScript();
            else
                // "PhotoPages" scripts must be run after forms are deleted
                // or we run the risk of delete out field file references
                ReportEngine.RunPhotoPageScript((int)PhotoTypes.NULL);

            return true;
        }
        /// <summary>
        /// The two-index overloads copy within this instance and pass true for the photo flag.
        /// </summary>
        public virtual bool CopyComp(int nSourceComp, int nDestComp)
        {
            return CopyCompInformation(nSourceComp, this, nDestComp, true);
        }

        public virtual bool CopyComp(int sourceCompIndex, BaseCompInformation sourceCompInformation, int destinationCompIndex)
        {
            return CopyCompInformation(sourceCompIndex, sourceCompInformation, destinationCompIndex, true);
        }

        public virtual bool CopyComp(int nSourceComp, int nDestComp, bool bCopyCompPhotoIfBothExist)
        {
            return CopyCompInformation(nSourceComp, this, nDestComp, bCopyCompPhotoIfBothExist);
        }

        public virtual bool CopyComp(int sourceCompIndex, BaseCompInformation sourceCompInformation, int destinationCompIndex, bool copyCompPhotoIfBothExist)
        {
            return CopyCompInformation(sourceCompIndex, sourceCompInformation, destinationCompIndex, copyCompPhotoIfBothExist);
        }

        /// <summary>
        /// Comp photos sit after the first EngineCompCount images. With EngineCompCount 6, comp 2
        /// uses image index 8.
        /// </summary>
        public virtual bool CopyCompPhoto(int nSourceComp, int nDestComp)
        {
            // locate our images
            int nPhotoIndexSource = EngineCompCount + nSourceComp;
            int nPhotoIndexDest = EngineCompCount + nDestComp;

            return this.sc_CopyImage(nPhotoIndexSource, this, nPhotoIndexDest);
        }

        public virtual bool CopyCompPhoto(int sourceCompIndex, BaseCompInformation sourceCompInformation, int destinationCompIndex)
        {
            // The source offset uses the source instance's EngineCompCount, so copies between
            // instances with different counts land on the matching image.
            int nPhotoIndexSource = sourceCompInformation.EngineCompCount + sourceCompIndex;
            int nPhotoIndexDest = EngineCompCount + destinationCompIndex;

            // return our success or failure in coping the image
            return this.sc_CopyImage(nPhotoIndexSource, sourceCompInformation, nPhotoIndexDest);
        }

        public virtual bool CopyCompField(string strFieldName, int nSourceComp, int nDestComp)
        {
            sc_SetCompField(strFieldName, this, nDestComp, sc_GetCompField(strFieldName, this, nSourceComp));
            return true;
        }

        public virtual bool CopyCompField(string fieldName, int sourceCompIndex, BaseCompInformation baseCompInformation, int destinationCompIndex)
        {
            sc_SetCompField(fieldName, this, destinationCompIndex, sc_GetCompField(fieldName, baseCompInformation, sourceCompIndex));

            return true;
        }

        public virtual bool ClearCompField(int nComp, string strFieldName)
        {
            sc_SetCompField(strFieldName, this, nComp, "");
            return true;
        }

        /// <summary>
        /// Empties comp and adjustment values; the photo link is cleared only when asked. Both
        /// collections must already exist for nComp, because they are not created here.
        /// </summary>
        public virtual bool ClearComp(int nComp, bool bClearPhotoIfExists)
        {
            // get our comp fields
            FieldCollection f = GetCompFields(nComp, false);
            f.SetCollectionReportEngineFieldValues("");
            FieldCollection fa = GetCompAdjustmentFields(nComp, false);
            fa.SetCollectionReportEngineFieldValues("");

            // get our comp photo if there
            if (bClearPhotoIfExists)
                ClearCompPhoto(nComp);

            if (nComp < m_oCompFieldList.Count)
                m_oCompFieldList[nComp].SetCollectionReportEngineFieldValues("");

            return true;
        }
        /// <summary>
        /// Only the link location is blanked; the image command and its file name stay.
        /// </summary>
        public virtual bool ClearCompPhoto(int nComp)
        {
            // get our comp photo if there
            int nPhotoIndex = EngineCompCount + nComp;
            ImageCommand ic = ParentReport.GetImageFileFieldByIndex(nPhotoIndex, true);
            if (ic != null)
                ic.LinkedObject.LinkedObjectLocation = "";

            return true;
        }
        /// <summary>
        /// A comp counts when its address differs from the next one. The highest such index from 0
        /// to 19 is returned, or 0 when none differ. Addresses are read up to index 20. Example:
        /// addresses A, B, empty, empty give 1.
        /// </summary>
        public virtual int GetLastPopulatedComp()
        {
            int nLastPop = 0;
            int nCompCount = 0;
            for (int nComp = 0; nComp < 20; nComp++)
            {
                if ((GetCompAddress(nComp) != GetCompAddress(nComp + 1)))
                {
                    nLastPop = nComp;
                    nCompCount++;
                }
                int nLastPopId = 20;
                if ((GetCompAddress(nComp) != GetCompAddress(nComp + 1)) && nLastPop < nLastPopId)
                {
                    nLastPop = nComp;
                    nCompCount++;
                }
            }

            return nLastPop;

        }
        /// <summary>
        /// XXX counts as no address, as do null and empty.
        /// </summary>
        public virtual bool HasAddress(int a_nComp)
        {
            string strAddress = GetCompAddress(a_nComp);
            if (strAddress != null && strAddress.Length > 0 && strAddress != "XXX")
                return true;
            else
                return false;
        }
        public virtual bool IsCompPopulated(int a_nComp)
        {


            // Their maps helper class is calling this to count the number of verified comps.
            // In their scenario, they do not send us these comp fields, neither do they send us
            // data for the slider.
            FieldCollection f = ParentReport.ReportEngine.FieldCollections["Subject"];
            // A TVV of Y turns the slider requirement on. When TVV is empty, a TOTALVV above zero
            // turns it on instead. double.Parse uses the current culture and throws on text that
            // is not a number.
            bool tvv;
            if (!f["TVV"].IsEmpty)
            {
                tvv = (f["TVV"].MappedValue == "Y");
            }
            else
            {
                tvv = !(f["TOTALVV"].IsEmpty) && double.Parse(f["TOTALVV"].MappedValue) > 0;
            }


            // A comp counts as populated when its address is set and not XXX and its COMP n DIST
            // field is filled, where n is the index plus one. With the slider requirement on, COMP
            // n SLIDER must be filled too.
            bool bIsComp = (GetCompAddress(a_nComp) != null &&
                GetCompAddress(a_nComp) != "XXX" &&
                GetCompAddress(a_nComp) != "" &&
                GetCompField("COMP " + (a_nComp + 1).ToString() + " DIST", a_nComp) != "" &&
                ((!tvv) || (GetCompField("COMP " + (a_nComp + 1).ToString() + " SLIDER", a_nComp) != "")));

            return bIsComp;
        }
        protected virtual PhotoTypes PhotoType
        {
            get
            {
                return PhotoTypes.CompPhotos;
            }
        }

        /// <summary>
        /// Scans 170 image indices after the comp field images and returns the last one with a file
        /// name. A result of 0 means either comp 0 or none.
        /// </summary>
        public virtual int GetLastPopulatedCompPhoto()
        {
            ImageCommand oImage;
            int nLastPop = 0;
            for (int nComp = 0; nComp < 170; nComp++)
            {
                oImage = ParentReport.GetImageFileFieldByIndex(EngineCompCount + nComp, true);
                if (oImage != null && oImage.ImageFileName != null && oImage.ImageFileName.Length > 0)
                    nLastPop = nComp;
            }

            return nLastPop;

        }
        /// <summary>
        /// Add our comp numbers to our header alabels
        /// </summary>
        /// <param name="oFC"></param>
        /// <returns></returns>
        public virtual bool AddCompNumbersToForm(FormCommand oFC)
        {
            return true;
        }
        public virtual bool PushForwardComps(string strFieldName, int nCurrentComp, int nStartComp, int nLastComp)
        {
            // The prefix is taken only from names containing COMP. Otherwise it stays empty, and
            // the collection key below becomes FIELDS.
            string strPrefix = "";
            if ((strFieldName.Contains("COMP")))
                strPrefix = GetFieldPrefix(strFieldName);
            string strExcludedFormKey = strPrefix + "FIELDS";
            // The current comp's value is put into this collection before the shift and restored
            // from it afterwards.
            FieldCollection fc = ReportEngine.FieldCollections[strExcludedFormKey];
            fc.UpdateReportEngineFieldFromField(strFieldName, sc_GetCompField(strFieldName, this, nCurrentComp));
            string strBaseFieldName = GetBaseFieldName(strFieldName);

            // for each comp we need to pass our field value to our
            // next one
            // as frmHP is not testable in the current environment,
            // for now, I'll just tie this to a preference recall.
            bool bPushUpDown = frmHP.PushUpDown();

            // Walks from nCurrentComp down to nStartComp. In up-down mode the inner copy range
            // ends at nComp - 1; otherwise the range is mirrored. Example: nStartComp 1 and
            // nCurrentComp 4 give lower ends 3, 2, 1, 0 in up-down mode and 0, 1, 2, 3 otherwise.
            for (int nComp = nCurrentComp; nComp >= nStartComp; --nComp)
            {
                int nCompIndex;
                if (bPushUpDown)
                    nCompIndex = nComp - 1;
                else
                    nCompIndex = nStartComp + nCurrentComp - nComp - 1;

                // Comp 0 has no comp before it, so in up-down mode it takes no value here.
                if (nComp > 0 || !bPushUpDown)
                {
                    if (strPrefix == "SUBJECT")
                    {
                        FieldCommand fcommand = null;
                        // SUBJECT targets go to the subject photo form collections. The value is
                        // emptied, the field is made passthrough, and its format rule is dropped.
                        fcommand = ReportEngine.FieldCollections[alaReport.GetSubjectPhotoFormKey(nComp - 1)].SetFieldValue(strBaseFieldName, "");
                        fcommand.FieldType = FieldType.Passthrough;
                        fcommand.RemoveRule(RuleType.Format);
                        if (strBaseFieldName.ToUpper().Contains("ADDRESS") && !fcommand.IsEmpty)
                        {
                            // Make sure we squelch the elements that may have been here
                            ReportEngine.FieldCollections[alaReport.GetSubjectPhotoFormKey(nComp - 1)].SetFieldValue("ADDRESS LINE 2", "");
                            ReportEngine.FieldCollections[alaReport.GetSubjectPhotoFormKey(nComp - 1)].SetFieldValue("ADDRESS LINE 3", "");
                        }
                    }
                    else
                    {
                        CopyCompField(strFieldName, nComp - 1, this, nComp);
                    }
                }
                // Copies run from the top down so each comp is read before it is written over.
                for (int nCopyComp = nComp; nCopyComp >= nCompIndex; --nCopyComp)
                {
                    if (strPrefix == "SUBJECT")
                    {
                        string strTargetformKey = alaReport.GetSubjectPhotoFormKey(nCopyComp);
                        fc = ReportEngine.FieldCollections[strTargetformKey];
                        fc.UpdateReportEngineFieldFromField(strBaseFieldName, sc_GetCompField(strFieldName, this, nCopyComp), false);
                    }
                    else
                        CopyCompField(strFieldName, nCopyComp, this, nCopyComp + 1);
                }
            }
            // The current comp's final value is also stored in the scratchpad under its friendly
            // name.
            FieldCommand fcPush = sc_GetCompField(strFieldName, this, nCurrentComp);
            this.SetScratchpadField(fcPush.FriendlyName, fcPush.MappedValue);

            ReportEngine.FieldCollections[strExcludedFormKey].RestoreReportEngineFieldFromField(strFieldName);
            return true;
        }

        /// <summary>
        /// The name needs at least three spaces. Example: COMP 2 SALE PRICE gives the prefix COMP
        /// here and the base name 2 SALE PRICE below.
        /// </summary>
        private string GetFieldPrefix(string strFieldName)
        {
            int nLastSpaceIndex = strFieldName.LastIndexOf(' ');
            int nSecondLastSpaceIndex = strFieldName.Substring(0, nLastSpaceIndex).LastIndexOf(' ');
            int nThirdLastSpaceIndex = strFieldName.Substring(0, nSecondLastSpaceIndex).LastIndexOf(' ');
            return strFieldName.Substring(0, nThirdLastSpaceIndex);
        }

        /// <summary>
        /// Returns the text after the third-last space, with the same three-space requirement.
        /// </summary>
        private string GetBaseFieldName(string strFieldName)
        {
            int nLastSpaceIndex = strFieldName.LastIndexOf(' ');
            int nSecondLastSpaceIndex = strFieldName.Substring(0, nLastSpaceIndex).LastIndexOf(' ');
            int nThirdLastSpaceIndex = strFieldName.Substring(0, nSecondLastSpaceIndex).LastIndexOf(' ');
            return strFieldName.Substring(nThirdLastSpaceIndex + 1);
        }

        /// <summary>
        /// Copies only auto-text fields of form family 0 into the target. A target field that is
        /// itself auto-text is made inaccessible to auto text; otherwise it inherits the source's
        /// setting. Auto text is then switched off, and the target field is refreshed from the
        /// engine field.
        /// </summary>
        private void FixParentFieldState(FieldCollection oSourceFields, FieldCollection oTargetFields)
        {
            foreach (FieldCommand oFC in oSourceFields)
            {
                // we can iterate through all auto links
                if (oFC.AutoText && oFC.FormFamily == 0)
                {
                    oTargetFields.UpdateReportEngineFieldFromField(oFC.ReportEngineFieldName, oFC);
                    // see if we have a field command in
                    // out target field collection
                    FieldCommand oTC = oTargetFields.GetReportEngineField(oFC.ReportEngineFieldName);
                    if (oTC.AutoText)
                        oTC.AutoTextAccessible = false;
                    else
                        oTC.AutoTextAccessible = oFC.AutoTextAccessible;
                    oTC.AutoText = false;
                    oTargetFields.UpdateFieldFromReportEngineField(oFC.ReportEngineFieldName);
                }
            }
        }

        /// <summary>
        /// ParentReport must be an alaReportSox; the cast throws otherwise. The FormDef from
        /// GRIDFORM is renamed to nComp followed by CX. A copy of the first FormDef of
        /// ANOTHERGRIDFORM is rewritten for comp nComp and put in its place. Always returns 0.
        /// </summary>
        public virtual int SaveCompXmlFile(int nComp, string strFileName)
        {
            // FieldDefinitionCommands, FieldCommands, HeaderCommands, FormCommands, and FormDefCommands.	

            XmlNode xNode = GetCompNodeFromXmlFile(ParentReport.GetReportFormPath(((alaReportSox)ParentReport).GRIDFORM));
            XmlNode xNodeParent = xNode.ParentNode;
            XmlNode xNodeNext = xNode.NextSibling;
            xNodeParent.RemoveChild(xNode);

            XmlNode xNode2 = GetCompNodeFromXmlFile(ParentReport.GetReportFormPath(((alaReportSox)ParentReport).ANOTHERGRIDFORM));

            xNode.SelectSingleNode("UniqueName").InnerText = nComp.ToString() + "CX";
            XmlNode xNodeFormDef = xNode2.SelectNodes("Repair/Commands/FormDef")[0];
            XmlNode xNodeCompCopy = xNodeFormDef.Clone();
            XmlNodeList xNodeCompInfo = xNodeCompCopy.SelectNodes("DataCollection/CompInformation");
            XmlNodeList xNodeCommands = xNodeCompCopy.SelectNodes("Commands/*");

            //Since we're copying FormDef instead of creating it, we need to set its UniqueName
            xNodeCompCopy.SelectSingleNode("UniqueName").InnerText = "COMPS - CX";

            //Create a new "CommandsRecord" node to house the new "Commands" and return it to report file.  
            XmlNode nodeCompCommands = Create_CommandsRecord(nComp);

            XmlNodeList allOtherComps = xNode2.SelectNodes("Repair/Commands/FormDef/DataCollection/CompInformation");

            // Positions are renumbered from 1. The matching entry in ANOTHERGRIDFORM gets the
            // descriptor nComp - Comp, and the copy's Comp text gets the comp number appended.
            // Example: comp 3 with Comp A gives the descriptor 3 - A and the Comp text A 3.
            int pos = 0;
            foreach (XmlNode node in xNodeCompInfo)
            {
                ((XmlElement)node.SelectSingleNode("Position")).InnerText = (++pos).ToString();
                CommandReflector.SetValue<Field>(allOtherComps[pos - 1], "Descriptor", nComp.ToString() + " - " + node.SelectSingleNode("Comp").InnerText);
                node.SelectSingleNode("Comp").InnerText = node.SelectSingleNode("Comp").InnerText + " " + nComp.ToString();
            }
            foreach (XmlNode node in xNodeCommands)
            {
                // Only FieldDefinition and TextCommand nodes with AutoTextAccessible set to True
                // are carried over, and each must have that child. Comparable fields keep their
                // engine name behind nComp - . Others take their unique name instead.
                if ((node.Name == "FieldDefinition" || node.Name == "TextCommand") && node.SelectSingleNode("AutoTextAccessible").InnerText == "True")
                {
                    if (node.SelectSingleNode("DataSource") != null && node.SelectSingleNode("DataSource").InnerText == "Comparable")
                        (node.SelectSingleNode("ReportEngineFieldName")).InnerText = nComp.ToString() + " - " + (node.SelectSingleNode("ReportEngineFieldName")).InnerText;
                    else
                        (node.SelectSingleNode("ReportEngineFieldName")).InnerText = nComp.ToString() + " - " + (node.SelectSingleNode("UniqueName")).InnerText;
                    // Names containing Y CX become COMPn Y CX for the suffixes 1_Y CX to 6_Y CX;
                    // other suffixes are left as they are. Any other name keeps the text from its
                    // last _CX, without the underscore, behind the comp number. For comp 3,
                    // ABC_CX_D becomes 3CX_D, and a name without _CX is prefixed whole.
                    if (node.SelectSingleNode("UniqueName").InnerText.Contains(" Y CX"))
                    {
                        switch (node.SelectSingleNode("UniqueName").InnerText.Substring(node.SelectSingleNode("UniqueName").InnerText.LastIndexOf("_CX_") + 4))
                        {
                            case "1_Y CX":
                                node.SelectSingleNode("UniqueName").InnerText = "COMP1 Y CX";
                                break;
                            case "2_Y CX":
                                node.SelectSingleNode("UniqueName").InnerText = "COMP2 Y CX";
                                break;
                            case "3_Y CX":
                                node.SelectSingleNode("UniqueName").InnerText = "COMP3 Y CX";
                                break;
                            case "4_Y CX":
                                node.SelectSingleNode("UniqueName").InnerText = "COMP4 Y CX";
                                break;
                            case "5_Y CX":
                                node.SelectSingleNode("UniqueName").InnerText = "COMP5 Y CX";
                                break;
                            case "6_Y CX":
                                node.SelectSingleNode("UniqueName").InnerText = "COMP6 Y CX";
                                break;
                        }
                    }
                    else
                        node.SelectSingleNode("UniqueName").InnerText = nComp.ToString() + node.SelectSingleNode("UniqueName").InnerText.Substring(node.SelectSingleNode("UniqueName").InnerText.LastIndexOf("_CX") + 1);
                    XmlElement newElement = (XmlElement)nodeCompCommands.SelectNodes("FieldDefinitions")[0].AppendChild(xNodeCompCopy.OwnerDocument.ImportNode(node, true));
                    // Points at the unique name of the source FormDef, not the renamed copy.
                    if (node.SelectSingleNode("FieldCollectionKey") != null)
                        newElement.SelectSingleNode("FieldCollectionKey").InnerText = xNodeFormDef.SelectSingleNode("UniqueName").InnerText;
                }
            }

            xNodeCompCopy.SelectSingleNode("DataCollection").ReplaceChild(nodeCompCommands, xNodeCompCopy.SelectSingleNode("Commands"));

            xNode.SelectSingleNode("FormDef").ReplaceChild(xNode.OwnerDocument.ImportNode(xNodeCompCopy, true), xNode.SelectSingleNode("FormDef/FormDef"));
            xNodeParent.InsertBefore(xNode, xNodeNext);
            xNode.OwnerDocument.Save(strFileName);
            return 0;
        }

        public virtual int LoadCompXmlFile(int nComp, string strFileName)
        {
            return LoadCompXmlFile(nComp, strFileName, false);
        }

        /// <summary>
        /// Returns the comp count after any forms were added, or 0 when the file holds no FormDef.
        /// </summary>
        public virtual int LoadCompXmlFile(int nComp, string strFileName, bool bAddIfNotFound)
        {
            XmlNode xNodeComp = GetCompNodeFromXmlFile(strFileName);
            if (xNodeComp != null)
            {
                // Compare the amount of current comps that we have to the number of comps we need, draw form that number
                int nCompCount = 0;
                // Counts comps by asking for field collections until one is missing.
                while (GetCompFields(nCompCount, false) != null)
                {
                    nCompCount++;
                }

                // Case on the number we need from the number we have available, save photos that need to be saved
                // and go forward and create a new dynamic comps form in our report to house the various data.
                if (!(CompsChooser.km_dictComps.ContainsKey(xNodeComp.LocalName)))
                {
                    // note -- now comps counting has the ability to add pages as needed
                    // while numbering is still upper limited
                    while (nCompCount <= nComp)
                    {
                        // Unless the node's local name is a key of km_dictComps, growth stops once
                        // the count passes 12, and nComp is capped at 12. Example: nComp 20 with
                        // 10 comps adds forms for 10, 11 and 12, then nComp becomes 12.
                        GetFormContainingComp(nCompCount, true);
                        nCompCount++;
                        if (nCompCount > 12)
                        {
                            nComp = 12;
                            break;
                        }
                    }
                }
                else
                {
                    while (nCompCount <= nComp)
                    {
                        GetFormContainingComp(nCompCount, true);
                        nCompCount++;
                    }
                }
                // Checked before the unique name is overwritten on the next line.
                bool bIsdefaultForm = xNodeComp.SelectSingleNode("UniqueName").InnerText == "COMPS-0";
                xNodeComp.SelectSingleNode("UniqueName").InnerText = nComp.ToString() + "CX";
                FormCommand fcKill = GetFormContainingComp(nComp);

                // Clears nComp and the photo links of up to five comps below it. The image at
                // position nComp mod 6 in the form has its file name, control and link emptied.
                for (int a_nComp = 0; a_nComp < 6; a_nComp++)
                {
                    ClearComp(nComp, true);
                    ClearCompPhoto(nComp);
                    // We need to remove the image file too!
                    ImageCommand imcTemp = fcKill.FindCommands<ImageCommand>()[nComp % 6];
                    imcTemp.FileNameControl = "";
                    imcTemp.ImageFileName = "";
                    imcTemp.LinkedObject.LinkedObjectLocation = "";
                    imcTemp.LinkedObject.LinkedObjectPath = "";

                    if (nComp - a_nComp < 0)
                        break;
                    ClearCompPhoto(nComp - a_nComp);
                }

                XmlNode xNodeForm = fcKill.FindDefinitionCommand(typeof(FormDefCommand)).GetXmlNode();
                CloneDynamicCommands(xNodeForm.SelectNodes("DataCollection/CompInformation"), xNodeComp.SelectNodes("FormDef/DataCollection/CompInformation"));

                XmlNode NewFormDefInfo = xNodeComp.SelectSingleNode("FormDef/DataCollection");
                NewFormDefInfo = NewFormDefInfo.RemoveChild(NewFormDefInfo.SelectSingleNode("CompInformation"));

                XmlNode NewFormDefCommands = xNodeComp.SelectSingleNode("FormDef/Commands");
                NewFormDefCommands = NewFormDefCommands.RemoveChild(NewFormDefCommands.SelectSingleNode("FormDef"));

                fcKill.ReportEngine.ClearCommand(fcKill.FriendlyName, true);

                // If the source form is named "COMPS-0", that means we cloned the default form from the form ID.
                // This required fixing so that we didn't overwrite the very first default comps item.
                if (bIsdefaultForm)
                {
                    List<XmlNode> sourceNodeList = xNodeComp.SelectNodes("FormDef/Commands/*").Cast<XmlNode>().ToList<XmlNode>();
                    for (int i = 0; i < sourceNodeList.Count; i++)
                    {
                        XmlNode sourceNode = sourceNodeList[i];
                        if (sourceNode.SelectSingleNode("UniqueName") != null && !sourceNode.SelectSingleNode("UniqueName").InnerText.Contains("CX") &&
                            (sourceNode.Name == "FormCommand" || sourceNode.Name == "TextCommand" || sourceNode.Name == "FieldDefinition" || sourceNode.Name == "FieldDefinitionGroup"))
                        {
                            xNodeComp.SelectSingleNode("FormDef/Commands").RemoveChild(sourceNode);
                        }
                    }
                }

                // The form definition is replaced with the loaded FormDef after the old content
                // has been cleared.
                fcKill.FindDefinitionCommand(typeof(FormDefCommand)).SetXmlNode(xNodeComp.SelectSingleNode("FormDef"));

                // Loaded XML files carry the Y CX key with "DataSource" : "Subject"
                // but the form generates them with "DataSource" : "Comparable"
                // Change the field names for the custom comp
                List<Field> fcKill_SetXmlNode = fcKill.FindDefinitionCommand(typeof(FormDefCommand)).FieldCollection.Data;
                for (int i = 0; i < fcKill_SetXmlNode.Count; i++)
                {
                    Field field = fcKill_SetXmlNode[i];
                    if (field is FieldDefinitionCommand && ((FieldDefinitionCommand)field).UniqueName != null && ((FieldDefinitionCommand)field).UniqueName.Contains(" Y CX")) {
                        ((FieldDefinitionCommand)field).DataSource = "Comparable";
                        ((FieldDefinitionCommand)field).ReportEngineFieldName = nComp.ToString() + " - " + ((FieldDefinitionCommand)field).UniqueName;
                        }
                    // Renames _CX fields whose name lacks the comp number, in the same way as
                    // saving does: comp 3 turns ABC_CX_D into 3CX_D.
                    if (field is FieldDefinitionCommand && ((FieldDefinitionCommand)field).UniqueName != null && ((FieldDefinitionCommand)field).UniqueName.Contains("_CX"))
                    {
                        // and do a sanity check
                            if (!((FieldDefinitionCommand)field).UniqueName.Contains(nComp.ToString()))
                            ((FieldDefinitionCommand)field).UniqueName = nComp.ToString() + ((FieldDefinitionCommand)field).UniqueName.Substring(((FieldDefinitionCommand)field).UniqueName.LastIndexOf("_CX") + 1);
                    }
                    
                }
                // Every comp form's field collection is dropped and then rebuilt from comp 0, so
                // the collections follow the loaded definition.
                foreach (FormCommand temp in GetCompForms())
                {
                    ReportEngine.FieldCollections.RemoveFieldCollection(FieldCollection.GenerateFieldCollectionKey(ReportEngine.MainDocumentCommand, temp));
                }

                BuildCompsFieldCollections(0, true);

                FormCommand ReturnForm = GetFormContainingComp(nComp);
                FormDefCommand oC = ReturnForm.FindCommands<FormDefCommand>()[0];
                oC.FieldCollection.LoadLazyFields();
                
                ReportLibrary.Engines.Reporting.Commands.WhenAndWhereUtilities.StandardNumberAndFormat(GetCompFields(nComp, false));

                DefaultCompPhotoForm.UpdateFooterText(fcKill, nComp, null);
                DefaultCompPhotoForm.UpdateHeaderText(fcKill, nComp, null);

                List<string> fieldNames = ReportLibrary.Engines.Reporting.Commands.WhenAndWhereUtilities.GetFieldNames(ReportEngine);
                DefaultCompPhotoForm.validateFieldNames(fieldNames);

                return nCompCount;
            }

            // Reached only when the file has no FormDef.
            RecalculateComps();

            return 0;
        }

        /// <summary>
        /// XmlResolver is null, so DTDs and external entities are not fetched while loading.
        /// Returns the first FormDef, or null when the file has none, because XmlNodeList yields
        /// null past its end.
        /// </summary>
        public static XmlNode GetCompNodeFromXmlFile(string strFileName)
        {
            XmlDocument xDoc = new System.Xml.XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(strFileName);
 
            // Read the LAZY flags in the Field Collection elements.
            XmlNodeList fieldCollections = xDoc.SelectNodes("DocumentCommand/UnitCommand/UnitRecordCollection/UnitRecord/Commands/FormDef/DataCollection");
            // Each non-empty DataCollection is read as a FormDefCommand. Its data becomes one null
            // entry per child node under a fixed key, and the XML children are then removed.
            for (int i = 0; i < fieldCollections.Count; i++)
            {
                XmlNodeList allChildNodes = fieldCollections[i].ChildNodes;
                if (allChildNodes.Count > 0)
                {
                    FormDefCommand oFormDef = new FormDefCommand(null);
                    oFormDef.SetXmlNode(fieldCollections[i].ParentNode);
                    IFieldCollectionCommand oFCollection = (IFieldCollectionCommand)oFormDef;
                    oFCollection.FirstField = null;
                    oFCollection.TotalFields = 0;
                    oFCollection.Data = new System.Collections.Generic.List<Field>();
                    for (int j = 0; j < allChildNodes.Count; j++) oFCollection.Data.Add(null);
                    oFCollection.Key = "0000000005F"; // The Base Report
                    fieldCollections[i].InnerXml = "";
                }
            }

            return xDoc.SelectNodes("DocumentCommand/UnitCommand/UnitRecordCollection/UnitRecord/Commands/FormDef")[0];
        }



        #endregion

        #region Private Helper Functions
        private void AddCompNumbersToForm(FormCommand oFC, int nCompsCount)
        {
            return;
        }

        private void UpdateFormHeader(FormCommand oFrm, int nFirstComp, int nLastComp, string strCompHeader)
        {
            MakeFormDescription(oFrm, strCompHeader);
        }
        #endregion
    }

    /// <summary>
    /// Holds one comp field's name, value, overrides, rich content and flags, with no logic of its
    /// own.
    /// </summary>
    internal class CompFieldInfo
    {
        private string m_strFieldName;
        private string m_strFieldValue;
        private FieldOverrides m_ManualOverrides;
        private bool m_bLocked;
        private bool m_bTouched;
        private bool m_bAlertFlag;
        private EditContent m_RichContent;

        public EditContent RichContent
        {
            get { return m_RichContent; }
            set { m_RichContent = value; }
        }
        public bool AlertFlag
        {
            get { return m_bAlertFlag; }
            set { m_bAlertFlag = value; }
        }
        public bool Locked
        {
            get { return m_bLocked; }
            set { m_bLocked = value; }
        }
        public bool Touched
        {
            get { return m_bTouched; }
            set { m_bTouched = value; }
        }
        public FieldOverrides ManualOverrides
        {
            get { return m_ManualOverrides; }
            set { m_ManualOverrides = value; }
        }
        public string FieldName
        {
            get { return m_strFieldName; }
            set { m_strFieldName = value; }
        }
        public string FieldValue
        {
            get { return m_strFieldValue; }
            set { m_strFieldValue = value; }
        }
        public CompFieldInfo()
        {

        }
    }
}
