/*
 * Attribute panel that rebuilds its attribute dataset from two parent-id lists, supplied as
 * strings. init stores two callbacks that produce these lists, and the requery2 override calls
 * them. requery clears the dataset, refills it through the event valuation dataset, and then
 * rebuilds the panel categories. Until init has run, both callbacks are null and requery2 does
 * nothing. The panel can also export the attribute table to Excel.
 */
using System;
using System.Windows.Forms;

using Belmeza.Db;
using Belmeza.Utility;
using Belmeza.Utility.Attributes;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.Excel;
using Belmeza.Event.Validation.Database;

using appMsg = Belmeza.Event.Validation.Ressources.rscEventValidationMessages;



namespace Belmeza.Event.Validation.Controls
{
    /// <summary>
    ///   attribute panel event valuation
    /// </summary>
    class cPanelAttrEventValidation : cPanelAttr
    {
        /// <summary>
        /// Null until init assigns them. requery2 checks both before calling either one.
        /// </summary>
        internal dlgGetParentIdListFill    _getActivityEventParentIdList      = null;
        internal dlgGetParentIdListFill    _getActivityGroupEventParentIdList = null;

        private System.ComponentModel.IContainer components = null;

      #region constructor
      /// <summary>
      /// activity event valuation panel
      /// </summary>
        public cPanelAttrEventValidation()
        {
            InitializeComponent();
        }
      #endregion constructor


      #region public/internal methods
        /// <summary>
        /// init activity event valuation panel
        /// </summary>
        internal void init(cAttrBaseDs attrDs, dlgGetParentIdListFill getActivityEventParentIdList, dlgGetParentIdListFill getActivityGroupEventParentIdList)
        {
            // Paired with ResumeLayout at the end of init, so grid formatting, splitter and
            // category changes are laid out in a single pass.
            this.SuspendLayout();

            _initialized = true;
            _getActivityEventParentIdList      = getActivityEventParentIdList;
            _getActivityGroupEventParentIdList = getActivityGroupEventParentIdList;
            _attrDs                     = attrDs;
            formatGrdAttr(autoExpHier: true);

            //setting of splitter
            splitterDescription.restoreSettings(this, _attrLevel.ToString());
            // Runs after _attrDs is assigned, so the categories are built from the dataset passed
            // in.
            preparePanelCategory();

            this.ResumeLayout();
        }

        protected override void requery2()
        // custom code
        {
            // If only one callback is set, nothing is requeried. Otherwise each is called once per
            // requery, the activity list first, because C# evaluates arguments left to right.
            if (_getActivityEventParentIdList != null && _getActivityGroupEventParentIdList != null)
            {
                requery(_getActivityEventParentIdList(), _getActivityGroupEventParentIdList());
            }
        } // requery2()


        /// <summary>
        /// Casts _attrDs to cAttrEventValuationDs, so a dataset of any other type passed to init
        /// throws InvalidCastException here.
        /// </summary>
        internal void fill(string activityEventParentIdList, string activityGroupEventParentIdList)
        // Wert-/Kategorieliste füllen
        {
            ((cAttrEventValuationDs)_attrDs).fillTable(activityEventParentIdList, activityGroupEventParentIdList);
        }

        /// <summary>
        /// The order matters: clear first so the fill starts from an empty dataset, then rebuild
        /// the categories from the new rows.
        /// </summary>
        internal void requery(string activityEventParentIdList, string activityGroupEventParentIdList)
        // Wert-/Kategorieliste neu abfragen
        {
            //Wert-/Kategorie aufräumen
            _attrDs.Clear();

            //Wert-/Kategorie bilden
            fill(activityEventParentIdList, activityGroupEventParentIdList);

            preparePanelCategory();
        } // requery()


        /// <summary>
        ///     Liste in Excel erstellen
        /// </summary>
        protected override void createExcelList()
        {
            // Any failure while building or exporting is caught and shown as an error message
            // instead of propagating to the caller.
            try
            {
                cExcel excel = new cExcel(excelId);
                excel.addBaseTable("Daten", _attrDs.tAttribute, true);

                // Shows the export dialog with "Attribute.xls" as the proposed file name.
                excel.setDialogShow = true;
                excel.xlFileName    = "Attribute.xls";
                excel.export(this, null);

            }
            catch (Exception e)
            {
                cDwMsg.error(appMsg.cPanelAttrEventValidation_ListNotCreated, e);
            }
        } // createExcelList()
      #endregion public/internal methods


      #region Vom Komponenten-Designer generierter Code

      /// <summary> 
      /// Verwendete Ressourcen bereinigen.
      /// </summary>
      /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing )
        {
            // Disposes the designer container only on an explicit Dispose, then always passes the
            // call on to the base panel.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
      #endregion
        #endregion

       /// <summary>
       /// Callback with no arguments that returns a parent-id list as one string.
       /// </summary>
       internal delegate string dlgGetParentIdListFill();
   }
}
