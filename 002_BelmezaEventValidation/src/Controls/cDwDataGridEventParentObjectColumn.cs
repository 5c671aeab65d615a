/*
 * Shows an integer status value as a 16x16 icon in a text-status grid column. The constructor
 * passes all arguments unchanged to the base column, and the override fills the status-to-bitmap
 * dictionary with three icons.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Belmeza.Utility;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Event.Validation.Controls
{
   /// <summary>
   /// represents the Column to visualize activity parent object
   /// </summary>
   /// 
    class cDwDataGridEventParentObjectColumn : cDWDataGridTextStatusColumn
    {
        public cDwDataGridEventParentObjectColumn(DataGridTableStyle stlTbl, cDwDataGrid grd, string mappingName, string header, int width
                                                  , object defaultValue, cDWDataGridTextStatusColumn.dlgGetStatus getStatus)
                : base(stlTbl, grd, mappingName, header, width, defaultValue, getStatus)
        {        }

        /// <summary>
        /// Keys 1, 2 and 3 each map to one icon, loaded at 16x16 and converted to a Bitmap.
        /// </summary>
        protected override void initBitmapStatusList()
        // fill the list of icon to visualize the different parent types
        {
            Size icoSize = new Size(16, 16);

            // Assigns a new dictionary, replacing any bitmap list already held in
            // _statusBitmapLst.
            _statusBitmapLst = new Dictionary<int, Bitmap>
            {
                { 1, dw.loadIcon("ico.projekt.ico", icoSize, true).ToBitmap()}
                ,
                { 2, dw.loadIcon("ico.vertrag.ico", icoSize, true).ToBitmap()}
                ,
                { 3, dw.loadIcon("ico.service.ico", icoSize, true).ToBitmap()}
            }
            ;
        }
    }
}
