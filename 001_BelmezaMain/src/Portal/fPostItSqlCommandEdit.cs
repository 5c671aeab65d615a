using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Belmeza.Project.Select;
using Belmeza.Utility.ControlLib.SQLEdit;

namespace Belmeza.Main.Portal
{
    /// <summary>
    /// Eine Hilfsklasse für den Dialog mit dem SQL-Befehl für einen Popup-Aufkleber. 
    /// </summary>
    /// <remarks>
    /// Dies ist Anstelle von <see cref="fSqlCommandEdit"/> zu verwenden, da das Ergebnis des SQL-Befehles vor dem Anzeigen überarbeitet werden muss.
    /// </remarks>
    public class fPostItSqlCommandEdit : fProjectSelectSqlCommandEdit
    {
        /// <summary>Der Designer benötigt diese Ablage</summary>
        private IContainer components;

        /// <summary>
        /// CONSTRUCTOR Default
        /// </summary>
        private fPostItSqlCommandEdit() {
            InitializeComponent();

            // The caption tooltip lists the column names the sticky-note query can return and what
            // each one means.
            var sb = new StringBuilder();
            sb.AppendFormat( "projectId\t\t= {0}\r\n", rscPortalPICaptions.fPostItSqlCommandEdit_toolTipText1 );
            sb.AppendFormat( "title\t\t= {0}\r\n",     rscPortalPICaptions.fPostItSqlCommandEdit_toolTipText2 );
            sb.AppendFormat( "logo\t\t= {0}\r\n",      rscPortalPICaptions.fPostItSqlCommandEdit_toolTipText3 );
            sb.AppendFormat( "tooltipTitle\t= {0}\r\n",rscPortalPICaptions.fPostItSqlCommandEdit_toolTipText4 );
            sb.AppendFormat( "line[1-5]\t\t= {0}\r\n", rscPortalPICaptions.fPostItSqlCommandEdit_toolTipText5 );
            sb.AppendFormat( "format[1-5]\t= {0}\r\n", rscPortalPICaptions.fPostItSqlCommandEdit_toolTipText6 );
            sb.AppendFormat( "tooltip[1-5]\t= {0}\r\n",rscPortalPICaptions.fPostItSqlCommandEdit_toolTipText7 );
            sb.AppendFormat( "lineCount\t= {0}\r\n",   rscPortalPICaptions.fPostItSqlCommandEdit_toolTipText8 );
            toolTip1.SetToolTip( lbCommandCaption, sb.ToString() );
        }
        /// <summary>
        /// CONSTRUCTOR /sql\
        /// </summary>
        /// <param name="sql">SQL-Befehl</param>
        private fPostItSqlCommandEdit( string sql ) : this() {
            txtSql.Text = sql;
        }

        /// <summary>
        /// Zusatzspalten erstellen, dabei werden auf Basis von:<br/>
        /// - formatN ein Formatstring und<br/>
        /// - lineN ein KS<br/>
        /// zu<br/>
        /// - text_lineN<br/>
        /// 
        /// Bsp: Diese Spalten ergeben:<br/>
        /// - line3   = Telefonnummer<br/>
        /// - format3 = "Tel: #"<br/>
        /// 
        /// -> text_line3 = "Tel: " gefolgt von der Telefonnummer
        /// </summary>
        protected override void createExtraColumns() {
            var tblResult = _testDs.Tables[0];
            var columnLines = new DataColumn[9];
            var columnFormats = new DataColumn[9];
            for( Int32 ii = 0; ii < tblResult.Columns.Count; ii++ ) {
                // Matches names such as line1 to line9; the suffix must parse as a number from 1
                // to the array length, and anything else (like "lineCount") is ignored.
                if( tblResult.Columns[ii].ColumnName.StartsWith( "line" )) {
                    if( Int32.TryParse( tblResult.Columns[ii].ColumnName.Substring( 4 ), out int iLine )
                                     && iLine > 0
                                     && iLine <= columnLines.Length ) {
                        // If two columns parse to the same number (e.g. line1 and line01), the
                        // later column replaces the earlier one.
                        columnLines[iLine - 1] = tblResult.Columns[ii];
                    }
                }
                else if( tblResult.Columns[ii].ColumnName.StartsWith( "format" )
                                     && Int32.TryParse( tblResult.Columns[ii].ColumnName.Substring( 6 ), out int iLine )
                                     && iLine > 0
                                     && iLine <= columnFormats.Length ) {
                    columnFormats[iLine - 1] = tblResult.Columns[ii];
                }
            }
            // A text_lineN column is added only when both lineN and formatN exist; a lone half is
            // ignored.
            for( Int32 ii = 0; ii < columnFormats.Length; ii++ ) {
                if( columnFormats[ii] != null
                 && columnLines[ii] != null ) {
                    // Diese Spalte in tblResult (=_testDs.Tables[0]) erstellen
                    var column = tblResult.Columns.Add( "text_line" + (ii + 1), typeof( string ));

                    foreach( DataRow row in tblResult.Rows) {
                        object oValue = row[columnLines[ii]];
                        object oFormat = row[columnFormats[ii]];
                        // Rows where either value is DBNull keep text_lineN as DBNull.
                        if( oValue != Convert.DBNull && oFormat != Convert.DBNull) {
                            // The format text from the row formats the value as the card does, e.g.
                            // value 42 with format "000" gives "042", and "Tel: #" gives "Tel: "
                            // and a text.
                            row[column] = postItProjectCustom.formatLine( oValue, oFormat.ToString() );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Öffnet den Dialog zum Bearbeiten der SQL-Befehle.
        /// </summary>
        /// <returns>true, es wurden Änderungen übernommen, sonst false</returns>
        public static bool start( IWin32Window owner, ref string sql, string caption ) {
            // Uses the default constructor and sets the text afterwards, which matches what the
            // sql constructor would do.
            using( var dlg = new fPostItSqlCommandEdit() ) {
                dlg.Text += " " + caption;
                dlg.txtSql.Text = sql;
                if( dlg.ShowDialog( owner ) == DialogResult.OK ) {
                    // The ref parameter is changed only when the user confirms with OK; otherwise
                    // the caller's SQL stays untouched.
                    sql = dlg.txtSql.Text;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Aufräumtätigkeiten auf dem Designer
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if( components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Designer generierter Code
        /// <summary>
        /// Methode für die Designerunterstützung.<br/>
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Belmeza.Main.Portal.fPostItSqlCommandEdit));
            this.panelTop.SuspendLayout();
            this.panelCenter.SuspendLayout();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTest)).BeginInit();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.splitter1, "splitter1");
            // 
            // panelCenter
            // 
            resources.ApplyResources(this.panelCenter, "panelCenter");
            // 
            // lbCommandCaption
            // 
            resources.ApplyResources(this.lbCommandCaption, "lbCommandCaption");
            // 
            // grdTest
            // 
            resources.ApplyResources(this.grdTest, "grdTest");
            // 
            // splitterSqlExpanded
            // 
            resources.ApplyResources(this.splitterSqlExpanded, "splitterSqlExpanded");
            // 
            // fPostItSqlCommandEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "fPostItSqlCommandEdit";
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelCenter.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdTest)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
