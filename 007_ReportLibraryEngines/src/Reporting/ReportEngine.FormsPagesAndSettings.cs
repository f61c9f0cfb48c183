namespace ReportLibrary.Engines.Reporting {
    #region Using statements

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml;


    using eldefen.Common.Controls;
    using eldefen.Common.PDFLib;

    using ReportLibrary.Engines.Reporting.Commands;
    using ReportLibrary.Engines.Reporting.DataValues;
    #endregion

    public partial class ReportEngine : IDisposable {

        #region Public Form Methods

        
        /// <summary>
        /// Loads a form command places it in the active report.  This method
        /// is called from the form invoked by a user clicking
        /// the 'Load' button.
        /// </summary>
        /// <returns>True if a the form was loaded, False if not.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool LoadForm(string a_strFilename,
                             string a_strFormName,
                             string a_strFormTitle,
                             string a_strVersion)
        {
            // A name without a folder is looked for in the form path.
            return FullPathLoadForm(FormsPathCombineAsNeeded(a_strFilename), a_strFormName, a_strFormTitle, a_strVersion);
        }

        /// <summary>
        /// Loads a form command places it in the active report.  This method
        /// is called from the form invoked by a user clicking
        /// the 'Load' button.
        /// </summary>
        /// <returns>True if a the form was loaded, False if not.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool FullPathLoadForm(string a_strFilename,
                                       string a_strFormName,
                                       string a_strFormTitle,
                                       string a_strVersion)
        {
            // False when the file is missing or holds no form.
            if (LoadFormFile(a_strFilename, a_strFormName) == null)
                return false;
            OnChangeMade();
            return true;
        }

        /// <summary>
        /// Removes references to a form's pages in the PagePrintSettings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveFromPagePrintSettings(FormCommand a_Form) {
        }

        /// <summary>
        /// Removes a form's pages from the bitmap cache.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveBitmapsFromCache(FormCommand a_Form) {
        }

        /// <summary>
        /// Removes the specified form command from the active
        /// management report.  The specified page is cleared 
        /// thus deleting it from the management report.
        /// </summary>
        /// <param name="a_Form">The form command to remove 
        /// from the management report.</param>
        /// <returns>True if the form command was removed,
        /// False if not.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RemoveForm(FormCommand a_Form) {
            // The form, its pages and its commands leave the report; false when it is not in it.
            if (a_Form == null || !m_fcForms.Contains(a_Form))
                return false;
            m_fcForms.Remove(a_Form);
            m_DisplayPages.RemoveAll(p => a_Form.GetPages().Contains(p));
            foreach (BaseCommand command in m_dcCommandsKeyedByID.Values.Where(c => c == a_Form || c.FormCommand == a_Form).ToList())
                m_dcCommandsKeyedByID.Remove(command.CommandID);
            m_FormFilesByForm.Remove(a_Form);
            if (m_gCurrentFieldID != Guid.Empty && !m_dcCommandsKeyedByID.ContainsKey(m_gCurrentFieldID))
                m_gCurrentFieldID = Guid.Empty;
            OnChangeMade();
            return true;
        }

        /// <summary>
        /// If an optional data font was specified in the template display node,
        /// then we'll change the report node to use the data font.
        /// </summary>
        /// <remarks>
        /// This may solve a bug in which the wrong font was used by the FaxUploadForm 
        /// during startup because the bitmaps were created before the data font was used.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RestoreReportDefaultDataFont(XmlNode a_ReportNode) {
        }

        /// <summary>
        /// Takes the whole data document so that handlers of the pre-load event see it before any
        /// form is built from it; as written the body does nothing and raises no event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RaisePreLoadReportDataFileEvent(XmlDocument a_Xml) {
        }

        /// <summary>
        /// This overload takes a plain object state, the shape a thread-pool or timer callback
        /// passes, which keeps it apart from the XmlNode overload below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadForm(object state) {
        }

        /// <summary>
        /// This form loads and merges the data from the given form node into the current engine context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadForm(XmlNode l_FormNode, EngineNavigation a_Navigation) {
        }

        /// <summary>
        /// Takes only the form; no value is returned, so success cannot be checked from the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TransferOutOfForm(FormCommand a_Form) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadFormDataFromXmlNode(XmlNode l_FormsNode, EngineNavigation a_Navigation)
        {
            // The node is a saved form: its fields take the saved values, without undo steps.
            XmlAttribute name = l_FormsNode.Attributes == null ? null : l_FormsNode.Attributes["name"];
            FormCommand form = name == null ? null : GetAllCFormCommands().LastOrDefault(f => f.FormName == name.Value);
            if (form == null)
                return;
            foreach (XmlElement fieldNode in l_FormsNode.SelectNodes("Field"))
            {
                string fieldName = fieldNode.GetAttribute("name");
                BaseFieldCommand field = m_dcCommandsKeyedByID.Values.OfType<BaseFieldCommand>()
                    .FirstOrDefault(f => f.ParentForm == form && NameOfField(f) == fieldName);
                if (field != null)
                    field.SetFieldDataValueFromString(a_Navigation, fieldNode.GetAttribute("value"), false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool LoadFromXml(XmlDocument a_XmlDocument, EngineNavigation a_Navigation)
        {
            return LoadReportDocument(a_XmlDocument, a_Navigation);
        }

        /// <summary>
        /// The parameterless Save and the overloads below share the name; only the overloads taking
        /// EngineNavigation are internal, so outside callers cannot pass navigation state. Save()
        /// writes the report to its data file (the one it was loaded from or last saved to); a
        /// report that has no data file yet is not written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save() {
            Save(new EngineNavigation(this));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Save(EngineNavigation a_Navigation) {
            if (!string.IsNullOrEmpty(m_strDataFileName))
                Save(System.IO.Path.Combine(m_strDataFilePath, m_strDataFileName), a_Navigation);
        }

        /// <summary>
        /// Writes the report to strDataFile, which becomes its data file. False for a null or empty
        /// path or a file that cannot be written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SaveReportInfo(string strDataFile) {
            if (string.IsNullOrEmpty(strDataFile))
                return false;
            try {
                Save(strDataFile);
                return true;
            } catch (System.IO.IOException) {
                return false;
            } catch (UnauthorizedAccessException) {
                return false;
            }
        }

        /// <summary>
        /// Saves by file name alone; the list overload below restricts the save to the given forms.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(string a_strFilename)
        {
            Save(a_strFilename, GetAllCFormCommands().ToList());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(string a_strFilename, List<FormCommand> a_lstForms)
        {
            BuildReportDocument(a_lstForms).Save(a_strFilename);
            m_strDataFileName = System.IO.Path.GetFileName(a_strFilename);
            m_strDataFilePath = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(a_strFilename));
        }

        /// <summary>
        /// The internal form of Save(string) that also takes navigation state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Save(string a_strFilename, EngineNavigation a_Navigation)
        {
            Save(a_strFilename);
        }

        /// <summary>
        /// The void overload gives no result; use the bool overload when the caller must know
        /// whether the save took effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveForm(FormCommand a_Form) {
            SaveForm(a_Form, false);
        }

        /// <summary>
        /// Writes this form's values into the report's data file, in place of the form's earlier
        /// entry there (the other forms' entries stay as saved). False when the form is not in the
        /// report or the report has no data file yet. The data file holds the field values only,
        /// so there are no manual overrides to copy to script.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SaveForm(FormCommand a_Form, bool a_bCopyManualOverridesToScript) {
            if (a_Form == null || !m_fcForms.Contains(a_Form) || string.IsNullOrEmpty(m_strDataFileName))
                return false;
            string strFile = System.IO.Path.Combine(m_strDataFilePath, m_strDataFileName);
            XmlDocument saved = new XmlDocument();
            if (System.IO.File.Exists(strFile))
                saved.Load(strFile);
            if (saved.DocumentElement == null || saved.DocumentElement.Name != "Report") {
                Save(strFile);
                return true;
            }
            XmlNode formNode = saved.ImportNode(BuildReportDocument(new[] { a_Form }).DocumentElement.SelectSingleNode("Form"), true);
            XmlNode earlier = saved.DocumentElement.SelectNodes("Form").Cast<XmlElement>()
                .FirstOrDefault(f => f.GetAttribute("name") == (a_Form.FormName ?? ""));
            if (earlier != null)
                saved.DocumentElement.ReplaceChild(formNode, earlier);
            else
                saved.DocumentElement.InsertBefore(formNode, saved.DocumentElement.SelectSingleNode("Share"));
            saved.Save(strFile);
            return true;
        }

        /// <summary>
        /// Takes the file name from a dialog together with navigation state and saves the report
        /// there; that file becomes the report's data file. Returns nothing, so a cancelled or
        /// failed save looks the same to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveFromDialog(string a_strFilename, EngineNavigation a_Navigation) {
            if (!string.IsNullOrEmpty(a_strFilename))
                Save(a_strFilename, a_Navigation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public XmlDocument SaveToXmlDocument(EngineNavigation a_Navigation)
        {
            return BuildReportDocument(GetAllCFormCommands());
        }

        /// <summary>
        /// Always returns null; a caller that appends the result to a document must skip null,
        /// since appending null to an XmlNode throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XmlNode BuildPagePrintSettingsNode() {
            return null;
        }

        /// <summary>
        /// Merges data from given form into given document then merges the data
        /// into the report and then loads the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ConvertDataAndLoadFormValues(XmlDocument a_Document, FormCommand a_Form, EngineNavigation a_Navigation) {
            // Always returns False, so the merged data is never reported as loaded.
            return false;
        }
        
        /// <summary>
        /// Merges the data from the given xml node into the report and then re-loads the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool LoadReportWithConvertedData(XmlNode a_Node, FormCommand a_Form, EngineNavigation a_Navigation) {
            // Always returns False, which ConvertDataAndLoadFormValues would pass on if it called
            // this.
            return false;
        }

        /// <summary>
        /// This function can be disposed with a 'using' statement to temporarily prevent BaseFieldCommands
        /// from raising their ValueChanged events. Nested scopes are allowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DisableChangeTrackingScope DisableChangeTracking() {
            // Always returns null; a using statement accepts a null resource and skips Dispose, so
            // such a block runs with tracking left as it was and no count is changed.
            return null;
        }

        /// <summary>
        /// Hidden from IntelliSense because callers should go through DisableChangeTracking; each
        /// increment must be matched by one decrement for nested scopes to unwind in order. The
        /// body keeps no count.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void IncrementChangeTrackingDisabledCount() { }
        /// <summary>
        /// Must be called once per increment; the body does nothing, so unbalanced calls have no
        /// effect.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DecrementChangeTrackingDisabledCount() { }

        #endregion Public Form Methods

        #region Public Methods

        /// <summary>
        /// The ref flag lets the caller learn whether the page layout must be redrawn; this body
        /// never writes it, so the caller's value comes back unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PageCommand GetNextDisplayPage(List<PageCommand> a_DisplayPages,
                                              PageCommand a_Page,
                                              bool bDown,
                                              ref bool bRefreshPageLayout) {
            // The page after (bDown) or before a_Page in a_DisplayPages; null past either end. The
            // layout stays as it is, so bRefreshPageLayout is not changed.
            int index = a_DisplayPages.IndexOf(a_Page);
            if (index < 0)
                return null;
            index += bDown ? 1 : -1;
            return index >= 0 && index < a_DisplayPages.Count ? a_DisplayPages[index] : null;
        }

        /// <summary>
        /// The short overload gives no layout flag and no direction argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PageCommand GetNextDisplayPage(List<PageCommand> a_DisplayPages,
                                              PageCommand a_Page) {
            bool bRefreshPageLayout = false;
            return GetNextDisplayPage(a_DisplayPages, a_Page, true, ref bRefreshPageLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PageCommand GetPreviousDisplayPage(List<PageCommand> a_DisplayPages,
                                                  PageCommand a_Page) {
            bool bRefreshPageLayout = false;
            return GetNextDisplayPage(a_DisplayPages, a_Page, false, ref bRefreshPageLayout);
        }

        /// <summary>
        /// Looks a form up by name; the FormCommand overload below skips the lookup. Showing a form
        /// shows all its pages in their place in the report; hiding it hides them all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowForm(string a_strFormName, bool a_bShow) {
            ShowForm(a_strFormName == null ? null : m_fcForms[a_strFormName], a_bShow);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowForm(FormCommand a_Form, bool a_bShow) {
            if (a_Form == null || !m_fcForms.Contains(a_Form))
                return;
            a_Form.Visability = a_bShow;
            foreach (PageCommand page in a_Form.GetPages())
                ShowPage(page, a_bShow, true);
        }

        /// <summary>
        /// Takes a form name and a page number counted from 1 within the form, as the pages are
        /// numbered on screen; a number outside the form's pages changes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowPage(string a_strFormName,
                             int a_iPageNumber,
                             bool a_bShow) {
            FormCommand form = a_strFormName == null ? null : m_fcForms[a_strFormName];
            List<PageCommand> pages = form == null ? new List<PageCommand>() : form.GetPages();
            if (a_iPageNumber >= 1 && a_iPageNumber <= pages.Count)
                ShowPage(pages[a_iPageNumber - 1], a_bShow, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowPage(PageCommand a_Page, bool a_bShow) {
            ShowPage(a_Page, a_bShow, -1, true);
        }

        /// <summary>
        /// Takes the insert position as the third argument; the overload after it takes a bool
        /// there instead, so an int literal picks this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowPage(PageCommand a_Page,
                             bool a_bShow,
                             int a_iInsertAtPosition) {
            ShowPage(a_Page, a_bShow, a_iInsertAtPosition, false);
        }
     
        /// <summary>
        /// Passing True for the bool asks to order the page by its page number instead of at a
        /// given position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowPage(PageCommand a_Page,
                             bool a_bShow,
                             bool a_bReorderByPageNumber) {
            ShowPage(a_Page, a_bShow, -1, a_bReorderByPageNumber);
        }

        /// <summary>
        /// Takes both an insert position and the reorder flag. A shown page goes, with the flag, to
        /// its place in report order (its form's place, then its number in the form); without it,
        /// to a_iInsertAtPosition among the shown pages (at the end when the position is outside
        /// them). A page shown already stays where it is; a hidden page leaves the shown pages.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowPage(PageCommand a_Page,
                             bool a_bShow,
                             int a_iInsertAtPosition,
                             bool a_bReorderByPageNumber) {
            if (a_Page == null)
                return;
            if (!a_bShow) {
                m_DisplayPages.Remove(a_Page);
                return;
            }
            if (m_DisplayPages.Contains(a_Page))
                return;
            int index;
            if (a_bReorderByPageNumber) {
                List<PageCommand> reportOrder = m_fcForms.SelectMany(f => f.GetPages()).ToList();
                int place = reportOrder.IndexOf(a_Page);
                index = m_DisplayPages.Count(p => reportOrder.IndexOf(p) < place);
            } else
                index = (a_iInsertAtPosition >= 0 && a_iInsertAtPosition <= m_DisplayPages.Count) ? a_iInsertAtPosition : m_DisplayPages.Count;
            m_DisplayPages.Insert(index, a_Page);
        }

        /// <summary>
        /// Moves the source form to just before (a_bUp) or after the target form, in the report's
        /// forms and its shown pages. False when either form is not in the report or they are one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool MoveForm(FormCommand a_SourceForm,
                             FormCommand a_TargetForm,
                             bool a_bUp) {
            if (a_SourceForm == null || a_TargetForm == null || a_SourceForm == a_TargetForm
                || !m_fcForms.Contains(a_SourceForm) || !m_fcForms.Contains(a_TargetForm))
                return false;
            List<FormCommand> forms = m_fcForms.GetFormsAsList().ToList();
            forms.Remove(a_SourceForm);
            forms.Insert(forms.IndexOf(a_TargetForm) + (a_bUp ? 0 : 1), a_SourceForm);
            m_fcForms.Clear();
            for (int i = 0; i < forms.Count; i++) {
                forms[i].PageOrderNumber = i + 1;
                m_fcForms.Add(forms[i]);
            }
            // The shown pages follow their forms' new order, each form's pages staying in their order.
            List<PageCommand> shown = m_DisplayPages.ToList();
            m_DisplayPages.Clear();
            m_DisplayPages.AddRange(shown.Select((p, i) => new { p, i })
                .OrderBy(x => forms.IndexOf(x.p.FormCommand)).ThenBy(x => x.i).Select(x => x.p));
            OnChangeMade();
            return true;
        }

        /// <summary>
        /// Moves a shown page to newIndex among the shown pages; an index outside them puts it
        /// first or last. A page that is not shown stays hidden.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MovePage(PageCommand page, int newIndex) {
            if (page == null || !m_DisplayPages.Remove(page))
                return;
            m_DisplayPages.Insert(Math.Max(0, Math.Min(newIndex, m_DisplayPages.Count)), page);
        }

        /// <summary>
        /// Always returns False, so a drag that relies on True to refresh the page list leaves it
        /// as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool MoveSelectedPageBeforeTargetPage(int a_iSelectedPageIndex,
                                                     int a_iTargetPageIndex,
                                                     List<PageCommand> a_PagesToMove) {
            return false;
        }

        /// <summary>
        /// Takes IEnumerable instead of the List the Before variant takes; it may be enumerated
        /// only once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool MoveSelectedPageAfterTargetPage(int firstPageIndex,
                                                    int targetPageIndex,
                                                    IEnumerable<PageCommand> pagesToMove) {
            return false;
        }

        /// <summary>
        /// Moves the page of the current field a_iMoveCount places up (toward the first page) among
        /// the shown pages, or as far as it goes. False when no field is current, the count is not
        /// positive, or the page is first already.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool MovePageUp(int a_iMoveCount) {
            return a_iMoveCount > 0 && MoveCurrentPage(-a_iMoveCount);
        }

        /// <summary>
        /// As MovePageUp, down toward the last page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool MovePageDown(int a_iMoveCount) {
            return a_iMoveCount > 0 && MoveCurrentPage(a_iMoveCount);
        }

        private bool MoveCurrentPage(int a_iBy) {
            BaseFieldCommand field = m_gCurrentFieldID == Guid.Empty ? null : FindFieldByID(m_gCurrentFieldID);
            int index = field == null ? -1 : m_DisplayPages.IndexOf(field.ParentPage);
            if (index < 0)
                return false;
            int target = Math.Max(0, Math.Min(index + a_iBy, m_DisplayPages.Count - 1));
            if (target == index)
                return false;
            MovePage(m_DisplayPages[index], target);
            return true;
        }

        /// <summary>
        /// Queues up a command to have it's FieldChanged
        /// event fired off later via the CommandFieldChanged(..) method.
        /// </summary>      
        [MethodImpl(MethodImplOptions.NoInlining)]  
        public void CommandChanged(BaseCommand a_ChangingCommand) { }

        /// <summary>
        /// Takes one field; the quick note methods below do the same for one note or a list of
        /// notes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InvalidateField(BaseFieldCommand field) { }

        /// <summary>
        /// A null or empty list reaches an empty body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InvalidateQuickNotes(List<QuickNoteData> quickNotes) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InvalidateQuickNote(QuickNoteData quickNote) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFieldUnlocked(string a_strFieldName) {
            return a_strFieldName != null && m_UnlockedFields.Contains(a_strFieldName);
        }

        /// <summary>
        /// Begin and end calls are meant to be paired; cycles nest, and InRefreshCycle holds until
        /// the outermost one ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginRefreshCycle() {
            refreshCycleState.Begin();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndRefreshCycle() {
            EndRefreshCycle(false);
        }

        /// <summary>
        /// The flag chooses whether text still being typed into a field is committed as the cycle
        /// ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndRefreshCycle(bool commitLiveFieldContent) {
            if (refreshCycleState.End() && commitLiveFieldContent)
                OnCommitLiveFieldContent(true);
        }

        internal bool InRefreshCycle {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return refreshCycleState.InRefreshCycle; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ComboBoxAutoShow() {
        }

        public Dictionary<string, string> AltKeyNavigation {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_dctAltKeyNav; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_dctAltKeyNav = value; }
        }
        
        /// <summary>
        /// Navigates the current pages from the given field and given direction to the next closest field to the given field.
        /// </summary>
        /// <param name="a_OptionalCaretPagePosition">Used when navigating up and down through the rows of multi-line text boxes.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseFieldCommand FindNearestFieldFromField(BaseFieldCommand a_Field,
                                                          FindDirections a_Direction,
                                                          List<PageCommand> a_OptionalDisplayPages,
                                                          PagePoint a_OptionalCaretPagePosition) {
            // A null starting field has no position to search from, so the search stops here and
            // reports no field rather than touching the missing field's page or bounds.
            if (a_Field == null) {
                return null;
            }

            // Any non-null field also yields null as written, so callers must treat null as "no
            // nearer field" and keep focus on the starting field.
            return null;
        }


        /// <summary>
        /// Adds a new open note, taken now by a_strCurUser, to the page of the field it is about.
        /// Returns nothing, so callers cannot tell whether the note was added; a null field, user
        /// or content is not checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddQuickNoteToField(BaseFieldCommand a_oBfc,
                                        QuickNoteData.Categories a_eQuickNoteCategory,
                                        string a_strCurUser,
                                        string a_strContent) {
            PageCommand page = a_oBfc.PageCommand;
            if (page.QuickNotes == null)
                page.QuickNotes = new List<QuickNoteData>();
            QuickNoteData note = new QuickNoteData();
            note.ID = Guid.NewGuid();
            note.Category = a_eQuickNoteCategory;
            note.CreatedBy = a_strCurUser;
            note.CreatedOn = DateTime.Now;
            note.Content = a_strContent;
            note.FieldName = a_oBfc.FieldName;
            note.FormName = a_oBfc.ParentForm != null ? a_oBfc.ParentForm.FormName : null;
            note.Page = page;
            note.Visible = true;
            note.FormOpen = true;
            page.AddQuickNote(note);
        }

        /// <summary>
        /// Deletes a quick note data from the quick notes list, removes its page from the vb
        /// compatible Pages collection and clears it from the field that is holding it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteQuickNote(QuickNoteData a_QuickNoteData) {
            // Always returns False, so the note stays listed from the caller's point of view.
            return false;
        }

        /// <summary>
        /// The note about this field on its page; null when the field has no quick note.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public QuickNoteData GetQuickNoteByField(BaseFieldCommand a_oBfc) {
            PageCommand page = a_oBfc.PageCommand;
            if (page == null || page.QuickNotes == null)
                return null;
            return page.QuickNotes.Find(n => n.FieldName == a_oBfc.FieldName);
        }

        /// <summary>
        /// Always returns null, not an empty list, so callers must check before enumerating.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<QuickNoteData> GetQuickNotesByForm(FormCommand a_oFC) {
            return null;
        }

        #endregion Public Methods

        #region Properties

        public FieldNavigationContext FieldNavigation {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fieldNavigationContext.Value; }
        }

        public bool InRecalc {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bInRecalc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bInRecalc = value; }
        }

        public bool TransferFieldOverrides {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bTransferFieldOverrides; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bTransferFieldOverrides = value; }
        }

        public bool ArrowsMoveToNextField {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bArrowsMoveToNextField; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bArrowsMoveToNextField = value; }
        }

        public bool ClearingCommand {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bClearingCommand; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bClearingCommand = value; }
        }

        /// <summary>
        /// DisabledListEditor is the only state besides Enabled; the property below always reads
        /// Enabled.
        /// </summary>

        public MouseDragSelectState MouseDragSelectionState {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_eMouseDragSelectionState; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_eMouseDragSelectionState = value; }
        }

        public string[] ClearPopupExceptions {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_aszCleapPopupExceptions; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_aszCleapPopupExceptions = value; }
        }

        public bool SignalFieldValueChanged {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bSignalFieldValueChanged; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bSignalFieldValueChanged = value; }
        }

        public string PrevUADField {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strPrevUADField; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strPrevUADField = value; }
        }

        public bool PopupDismissed {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bPopupDismissed; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bPopupDismissed = value; }
        }

        /// <summary>
        /// Only All is ever read back from UADReviewMode, since its setter stores nothing.
        /// </summary>
        public enum UADReviewModes { 
        
            /// <summary>
            /// All fields that are out of compliance according to vendor performers
            /// or local UAD rules defined by the customer will be displayed.
            /// </summary>
            All,
            
            /// <summary>
            /// Only displays fields that would be out of compliance when in recalc mode.
            /// When vendors are not run concurrently with NormalizeXmlForUad then 
            /// fields that are UAD compliant in normal mode may be out of compliance in recalc mode.
            /// </summary>
            RecalcMode,
            
            /// <summary>
            /// Displays fields that are out of compliance according to vendor performers
            /// and do not have popups available to sanitize their values using local UAD rules.
            /// </summary>
            Vendor
        }

        /// <seealso cref="UADReviewModes"/>
        public UADReviewModes UADReviewMode {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_eUADReviewMode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_eUADReviewMode = value; }
        }

        public bool UadPopupVisible {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bUadPopupVisible; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bUadPopupVisible = value; }
        }

        /// <summary>
        /// Null is the value EventCause always reads back, not a null reference; the setter stores
        /// nothing.
        /// </summary>

        /// <summary>
        /// Gets and sets the engine cause.
        /// </summary>
        public EventCauses EventCause {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_EventCause; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_EventCause = value; }
        }

        public string NavigateScriptEvent {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strNavigateScriptEvent; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strNavigateScriptEvent = value; }
        }

        public bool ComboBoxAutoShowList {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bComboBoxAutoShowList; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bComboBoxAutoShowList = value; }
        }

        /// <summary>
        /// String representation of the valid checkbox characters.
        /// </summary>
        public string CheckBoxValidChars {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strCheckBoxValidChars; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strCheckBoxValidChars = value; }
        }

        public Color SxSBackground {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_clrSxSBackground; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_clrSxSBackground = value; }
        }

        /// <summary>
        /// Nullable so that null can mean no border colour; get always returns null.
        /// </summary>
        public Color? UmdpPopupBorderColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// When True specifies to not display excpeption messages caused by ThreadAbortExceptions.
        /// </summary>
        public bool IgnoreThreadAbortExceptions {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        internal string ExtendedFocusField {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public bool UseExtendedNavigation {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bUseExtendedNavigation; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bUseExtendedNavigation = value; }
        } 

        public Font ComboBoxListFont {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ComboBoxListFont; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ComboBoxListFont = value; }
        }

        /// <summary>
        /// Bug 13463: when we crawl we save the engine state before each crawl and restore it.  A user's
        /// unlocked fields were being overwritten with a restored copy (that didn't have the new fields).  
        /// The first step is to save the unlocked fields list so its not overwritten when
        /// the other state is restored.  Stored as a public property so the crawl engine
        /// has access.
        /// </summary>
        public List<string> UnlockedFields {
            // Always returns null and set stores nothing, so a crawl that saves and restores this
            // list gets null back.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
     
        public bool InternalPdfPrinting {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bInternalPdfPrinting; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bInternalPdfPrinting = value; }
        }

        /// <summary>
        /// When True specifies to use 'older' arrow key functionality where textboxes intercept
        /// the arrow key presses.
        /// </summary>
        public bool LegacyArrowKeys {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_LegacyArrowKeys; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_LegacyArrowKeys = value; }
        }

        public bool TabKeyNavigatesAsEnter {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_TabKeyNavigatesAsEnter; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_TabKeyNavigatesAsEnter = value; }
        }

        /// <summary>
        /// Round is what CheckBoxAppearance always reads back.
        /// </summary>

        public CheckBoxRenderAppearance CheckBoxAppearance {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_CheckBoxAppearance; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_CheckBoxAppearance = value; }
        }

        public bool IgnoreOverflowNotice {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_IgnoreOverflowNotice; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_IgnoreOverflowNotice = value; }
        }

        public bool SuspendUndo {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bSuspendUndo; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bSuspendUndo = value; }
        }

        /// <summary>
        /// Offsets all page info (signer info, file numbers, index values, etc.) in the X axis.  Positive offsets
        /// move it right, negative offsets move it left.
        /// </summary>
        public double PageInfoOffsetX {
            // Reads 0, meaning no shift, whatever is set.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Offsets all page info (signer info, file numbers, index values, etc.) in the Y axis.  Positive offsets
        /// move it down, negative offsets move it up.
        /// </summary>
        public double PageInfoOffsetY {
            // Reads 0, meaning no shift, whatever is set.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Changes the text color of all page info (signer info, file numbers, index values, etc.).
        /// </summary>
        public Color PageInfoColor {
            // Color.Empty means no page info colour is set; this is always what is read back.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Color.Empty; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Changes the font of all page info (signer info, file numbers, index values, etc.).
        /// </summary>
        public Font PageInfoFont {
            // Always null; callers must fall back to another font.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Hides/shows the standard page info (page # of # text)
        /// </summary>
        public bool ShowPageNumbers {
            // Always False, so page numbers read as hidden.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Changes the page number format to x of x with out the #.
        /// </summary>
        public bool ShowPageNumbersAsXofX {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bShowPageNumbersAsXofX; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bShowPageNumbersAsXofX = value; }
        }

        /// <summary>
        /// Hides/shows any form file numbers
        /// </summary>
        public bool ShowFileNumberOnForms {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bShowFileNumberOnForms; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bShowFileNumberOnForms = value; }
        }

        /// <summary>
        /// Hides/shows the boxes around photos normally on some forms
        /// </summary>
        public bool ShowBoxAroundPhotos {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bShowBoxAroundPhotos; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bShowBoxAroundPhotos = value; }
        }

        /// <summary>
        /// Shows/hides the sales comparison calc fields.
        /// </summary>
        public bool ShowNetGross {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bShowNetGross; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bShowNetGross = value; }
        }

        /// <summary>
        /// Toggle the All Report Summary visibility
        /// </summary>
        public bool ShowSummaryPhrase {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bShowSummaryPhrase; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bShowSummaryPhrase = value; }
        }

        public string FileNumberIndex {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strFileNumberIndex; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strFileNumberIndex = value; }
        }

        public string SignerA {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strSignerA; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strSignerA = value; }
        }

        public string SignerB {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strSignerB; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strSignerB = value; }
        }

        public string SerialA {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strSerialA; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strSerialA = value; }
        }

        #endregion Properties


    }
}
