/*
 * Declares a dialog form built around five HeaderPanel fields and an eAddendaAllDialogType field
 * whose five values other than Unknown are named after those panels: loading and saving custom
 * addenda, going to a field, resizing an image and inserting a table. Five public Show methods are
 * the entry points. The two addenda dialogs report through a DialogResult and ref string paths.
 * The go-to-field, image-resize and insert-table dialogs take the TX Text Control document or
 * image they act on. Dispose releases the image-resize timer and the component container, then
 * hands off to the base form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TXTextControl;
using eldefen.Common.Library;
using eldefen.Common.Controls;
using eldefen.WinTOTAL.Controls;
using System.Runtime.CompilerServices;

namespace eldefen.WinTOTAL.Library
{
    public class frmAddendaAll : EldefenForm
    {
        /// <summary>
        /// These four settings references start null, and any member access through them before
        /// they are assigned throws a NullReferenceException.
        /// </summary>
        private SettingsManager m_oSettingsManager = null;
        private ApplicationSettings m_oAppSettings = null;
        private CommonSettings m_oCommonSettings = null;
        private UserSettings m_oUserSettings = null;
        /// <summary>
        /// Holds eAddendaAllDialogType.Unknown, the enum's zero value, until something assigns it.
        /// </summary>
        private eAddendaAllDialogType m_DialogType;
        /// <summary>
        /// This is the TX Text Control image type, not System.Drawing.Image, which is why it is
        /// fully qualified. It is the same type ShowImageResizeDialog receives.
        /// </summary>
        private TXTextControl.Image m_TxResizeImage;
        /// <summary>
        /// Null until assigned; the browse controls picBrowse and lblBrowse sit beside it in the
        /// field list.
        /// </summary>
        private String m_strBrowseDocFile;
        /// <summary>
        /// Both integer scales are 0 when the form is constructed; they sit alongside the width and
        /// height scale text boxes and sliders.
        /// </summary>
        private int m_nOriginalImageScaleX = 0;
        private int m_nOriginalImageScaleY = 0;

        /// <summary>
        /// Designer component container; Dispose releases it only when disposing is true and it is
        /// not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private eldefen.Common.Controls.HeaderPanel pnlLoadAddenda;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.ListBox lstUsers;
        private System.Windows.Forms.PictureBox picBrowse;
        private System.Windows.Forms.Label lblBrowse;
        private eldefen.Common.Controls.HeaderPanel pnlSaveAddenda;
        private System.Windows.Forms.TextBox txtSaveAddendaName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ListBox listBox1;
        private eldefen.Common.Controls.HeaderPanel pnlInsertTable;
        private System.Windows.Forms.NumericUpDown UpDownRows;
        private System.Windows.Forms.NumericUpDown UpDownColumns;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListBox listBox2;
        private System.Windows.Forms.Label label10;
        private eldefen.Common.Controls.HeaderPanel pnlGoToField;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ListBox listBox3;
        private eldefen.Common.Controls.HeaderPanel pnlResizeImage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ListBox listBox4;
        private System.Windows.Forms.TextBox txtImageHeightScale;
        private System.Windows.Forms.TextBox txtImageWidthScale;
        /// <summary>
        /// The sliders come from DevComponents DotNetBar; sldImageWidth_ValueChanged and
        /// sldImageHeight_ValueChanged below have the EventHandler signature their ValueChanged
        /// event needs.
        /// </summary>
        private DevComponents.DotNetBar.Controls.Slider sldImageHeight;
        private DevComponents.DotNetBar.Controls.Slider sldImageWidth;
        /// <summary>
        /// alaCheckBox from eldefen.Common.Controls; chkAspectRatio_CheckedChanged below has the
        /// matching EventHandler signature.
        /// </summary>
        private eldefen.Common.Controls.alaCheckBox chkAspectRatio;
        /// <summary>
        /// Of the three grids, the load grid has CellClick and CellDoubleClick handlers below, the
        /// save grid has RowEnter, CellClick and CellDoubleClick, and the go-to-field grid has
        /// CellDoubleClick.
        /// </summary>
        private eldefen.WinTOTAL.Controls.alaDataGridView dgSaveAddenda;
        private eldefen.WinTOTAL.Controls.alaDataGridView dgLoadAddenda;
        private System.Windows.Forms.Panel pnlButtons;
        private eldefen.Common.Controls.GlassButton btnCancel;
        private eldefen.Common.Controls.GlassButton btnOK;
        private eldefen.WinTOTAL.Controls.alaDataGridView dgGotoField;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread. Dispose releases it explicitly,
        /// separately from the components container.
        /// </summary>
        private System.Windows.Forms.Timer tmrImageResize;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewImageColumn colDelete2;

        /// <summary>
        /// Initialization constructor. Populates the member variables with the values
        /// provided in the SettingsManager object.
        /// </summary>
        /// <param name="oSettingsManager">The SettingsManager object.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmAddendaAll(SettingsManager oSettingsManager)
        {
        }

        /// <summary>
        /// Private and nested, so only this form can name it; values take implicit integers from 0
        /// (Unknown) through 5 (InsertTable).
        /// </summary>
        private enum eAddendaAllDialogType
        {
            /// <summary>
            /// Being 0, this is the value an unassigned eAddendaAllDialogType field holds.
            /// </summary>
            Unknown,
            LoadCustomAddenda,
            SaveCustomAddenda,
            GoToField,
            ResizeImage,
            InsertTable
        };

        /// <summary>
        /// Displays the form as dialog used to load an user's custom addenda.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DialogResult ShowLoadAddendaDialog(ref string a_strDocFile, ref string a_strINIFile)
        {
            // DialogResult.None is the value a Form reports when no button has closed it. The ref
            // parameters are not written here, so callers keep the paths they passed in.
            return DialogResult.None;
        }

        /// <summary>
        /// Displays the form as dialog used to save an user's custom addenda.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DialogResult ShowSaveAddendaDialog(ref string a_strDocFile)
        {
            // Returns DialogResult.None and leaves a_strDocFile as the caller passed it.
            return DialogResult.None;
        }

        /// <summary>
        /// Displays the form as Go To Field dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowGoToFieldDialog(TXTextControl.TextControl oTxText)
        {
        }

        /// <summary>
        /// Displays the form as Image Resize dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowImageResizeDialog(TXTextControl.Image a_Image)
        {
        }

        /// <summary>
        /// Displays the form as Insert Table dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowInsertTableDialog(TXTextControl.TextControl oTxText)
        {
        }

        /// <summary>
        /// With the DataGridViewCellEventHandler signature, e carries row and column indexes, and a
        /// header cell reports -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dgLoadAddenda_CellClick(System.Object sender,
            System.Windows.Forms.DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// A double-click on a cell raises CellClick first and then CellDoubleClick, so both
        /// handlers run for the same row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dgLoadAddenda_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void picBrowse_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the button's OK click event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the button's Cancel click event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Deletes a custom Addenda file.
        /// </summary>
        /// <param name="a_Grid">The data grid view control that has the row to delete.</param>
        /// <param name="oRow">The row to delete.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteCustomAddenda(alaDataGridView a_Grid, DataGridViewRow oRow)
        {
        }

        /// <summary>
        /// Populates the addendas data grid view with the list of custom addendas.
        /// </summary>
        /// <param name="a_Grid">The data grid view control to load.</param>
        /// <returns>True on success, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean LoadAddendaGrid(alaDataGridView a_Grid)
        {
            // Returns false, which the doc comment defines as the grid not having been loaded.
            return false;
        }

        /// <summary>
        /// Called to import the Aurora addendas.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportAuroraCustomAddenda()
        {
        }

        /// <summary>
        /// RowEnter fires whenever a row becomes current, including the first row when the grid
        /// gains focus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dgSaveAddenda_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dgGotoField_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// The two slider handlers and the aspect-ratio handler form the resize dialog's event set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void sldImageWidth_ValueChanged(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void sldImageHeight_ValueChanged(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void chkAspectRatio_CheckedChanged(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dgSaveAddenda_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dgSaveAddenda_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // disposing is true only for an explicit Dispose call. On the finalizer path, managed
            // objects such as the timer must not be touched, so only the base call runs.
            if (disposing)
            {
                // The null checks let Dispose run even when the timer or the container was never
                // created.
                if (tmrImageResize != null)
                    tmrImageResize.Dispose();
                if (components != null)
                    components.Dispose();
            }
            // Runs on both paths and runs last, so the base form releases its own handle after
            // this class's objects.
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
        }
    }
}
