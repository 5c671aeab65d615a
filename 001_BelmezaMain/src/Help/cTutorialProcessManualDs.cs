/*
 * Looks up or creates the rows that a tutorial update needs in the process manual: folders,
 * status, type, process steps, attributes and portal programs. Each lookup follows the same path:
 * search the local typed table, then fill it from the database through a parameterised select,
 * then insert a new row and write it at once if nothing was found. All lookups share one
 * cDataSetHelper bound to this dataset. Callers resolve folder, status and type ids before calling
 * getPmId, and attributes and programs need the resulting pmId. cleanup reads a flag set by the
 * folder lookups, so it should run after them.
 */
using System;
using System.Data;
using System.Data.OleDb;

using Belmeza.Utility;
using Belmeza.Utility.Basics;

namespace Belmeza.Main.Help {
   /// <summary>
   /// This class re-creates the tutorial content in the process manual after an update.
   /// </summary>
   /// <remarks>
   /// <para>This class uses a <b>strongly</b> typed DataSet <see cref="SchemaTutorialProcessManual"/>.</para>
   /// </remarks>
   internal class cTutorialProcessManualDs : SchemaTutorialProcessManual {

      // reference to the cDataSetHelper that is used for all data manipulations
      private readonly cDataSetHelper ds;


      /// <summary>
      /// Constructor
      /// </summary>
      internal cTutorialProcessManualDs() {
         // Every adapter, table fill and row write in this class goes through this one helper,
         // which is bound to this dataset instance.
         ds = new cDataSetHelper( dw.whDb, this, false);

         // open the DataAdapter for <see name="SchemaTutorialProcessManual.tPMFolder">tPMFolder</see>
         {
            // query parameters
            OleDbParameter[] parameters = new OleDbParameter[] {
               new OleDbParameter( "parentId", OleDbType.Integer),
               new OleDbParameter( "name", OleDbType.VarWChar, 50),
            };

            // The '?' is copied into a variable so a DBNull parentId matches root folders, where
            // parentId is null, and an integer matches children. Example: parentId -1 is sent as
            // DBNull and selects only top-level folders with the given name.
            string sql = "DECLARE @parentId int = ? " +
                         "SELECT id, objectType, name, parentId, sequence " +
                         "FROM tPMFolder " +
                         "WHERE (((@parentId is null) AND (parentId is null)) OR (parentId = @parentId)) " +
                         "AND (name = ?) ";
            // The parameters are positional '?' markers, so the array order must match their order
            // in the SQL text; later code sets them by index 0 and 1.
            _ = ds.openTableSp( tPMFolder, sql, parameters, "id", CommandType.Text, false, true);
         }

         // open the DataAdapter for <see name="SchemaTutorialProcessManual.tPM">tPM</see>
         {
            // query parameters
            OleDbParameter[] parameters = new OleDbParameter[] {
               new OleDbParameter( "code", OleDbType.VarWChar, 50),
               new OleDbParameter( "pmTypeId", OleDbType.Integer),
            };

            // ISNULL maps a missing type to -1, so passing pmTypeId -1 finds steps without a type.
            // Passing 5 finds only steps whose type is 5.
            string sql = "SELECT id, objectType, code, name, nameLong, description, folderId, sequence, statusId, pmTypeId, changedBy, changedOn " +
                         "FROM tPM " +
                         "WHERE (code = ?) " +
                         "AND (ISNULL(pmTypeId, -1) = ?) ";
            _ = ds.openTableSp( tPM, sql, parameters, "id", CommandType.Text, false, true);
         }

         // open the DataAdapter for <see name="SchemaTutorialProcessManual.tPMStatus">tPMStatus</see>
         {
            // query parameters
            OleDbParameter[] parameters = new OleDbParameter[] {
               new OleDbParameter( "code", OleDbType.VarWChar, 50),
            };

            // Only the status code is sent; the row is then matched locally by
            // tPMStatus.findByCode.
            string sql = "SELECT id, code, name, description, sequence, color, discontinued, released " +
                         "FROM tPMStatus " +
                         "WHERE (code = ?) ";
            _ = ds.openTableSp( tPMStatus, sql, parameters, "id", CommandType.Text, false, true);
         }

         // open the DataAdapter for <see name="SchemaTutorialProcessManual.tPMType">tPMType</see>
         {
            // query parameters
            OleDbParameter[] parameters = new OleDbParameter[] {
               new OleDbParameter( "code", OleDbType.VarWChar, 50),
            };

            // Same pattern as the status select: the code is the only filter, and getPmTypeId
            // matches locally by code.
            string sql = "SELECT id, code, name, description, sequence, color " +
                         "FROM tPMType " +
                         "WHERE (code = ?) ";
            _ = ds.openTableSp( tPMType, sql, parameters, "id", CommandType.Text, false, true);
         }

      } // cTutorialProcessManualDs


      /// <summary>
      /// Walks a path from the fixed root folder down and returns the id of the last folder,
      /// creating any missing folder along the way. An empty path returns the root id itself.
      /// </summary>
      internal int getFolderId( string fullPath) {

         // this folder is part of the default DW-Process-Manual, and is not deleted during update
         int folderId = loadFolderByName( -1, "BelvaLia Ressourcen");

         // Segments are separated by CR or LF, and empty entries are dropped. Example: "A\r\nB"
         // gives root → A → B, and an id is returned for B.
         string[] folderArray = fullPath.Split( new char[] { '\r', '\n'}, StringSplitOptions.RemoveEmptyEntries);
         foreach ( string folderName in folderArray) {
            // Each segment is looked up under the previous folder's id. If the root lookup
            // returned -1, the first segment is searched and created among top-level folders.
            folderId = loadFolderByName( folderId, folderName, true);
         }

         return folderId;

      } // getFolderId


      // were there any folders in the Tutorial process manual, which are going to be deleted during cleanup?
      private bool _anyFolderExists;


      /// <summary>
      /// Returns the id of the folder with this name under parentId, where -1 means no parent. If
      /// none exists, it returns -1 or, when createFolder is set, a newly written folder's id.
      /// </summary>
      private int loadFolderByName( int parentId, string folderName, bool createFolder = false) {

         SchemaTutorialProcessManual.tPMFolderRow folderRow = tPMFolder.findByParentIdAndName( parentId, folderName);

         // The database is queried only when the local table has no match, so repeated lookups of
         // the same folder cost one round trip.
         if ( folderRow == null) {
            // load folders for this location
            OleDbParameterCollection oleDbParameters = ds.adp( tPMFolder).SelectCommand.Parameters;
            // -1 is the in-memory marker for no parent, and the SQL expects DBNull for that case.
            oleDbParameters[0].Value = ( parentId == -1) ? Convert.DBNull : parentId;
            oleDbParameters[1].Value = folderName;

            if ( ds.fillTable( tPMFolder) > 0) {
               // Set when the database returned any folder rows at all; cleanup reads it later to
               // decide whether to clear tutorial links.
               _anyFolderExists = true;
               folderRow = tPMFolder.findByParentIdAndName( parentId, folderName);
            }
         }

         if ( folderRow == null) {
            // Only the path segments create folders; the root lookup passes false and gets -1 if
            // the root is missing.
            if ( createFolder) {
               folderRow = tPMFolder.NewtPMFolderRow();
               folderRow.name = folderName;
               // Fixed objectType value written into every folder this method creates.
               folderRow.objectType = 107;
               // parentId stays unset for root-level folders instead of storing -1.
               if ( parentId != -1) {
                  folderRow.parentId = parentId;
               }
               tPMFolder.AddtPMFolderRow( folderRow);
               // The row is written immediately because the next path segment uses this folder's
               // id as its parent.
               _ = ds.update( folderRow);

            } else {
               return -1;
            }
         }

         return folderRow.id;
      } // loadFolderByName


      /// <summary>
      /// Resolves the status code of a tutorial row to a tPMStatus id, inserting the status from
      /// the tutorial's Status_* columns when it is unknown; an empty code returns -1.
      /// </summary>
      internal int getStatusId( SchemaUpdateTutorials.DatenRow datenRow) {
         string statusCode = datenRow.Status_code;
         if ( statusCode.Length == 0) {
            return -1;
         }

         SchemaTutorialProcessManual.tPMStatusRow tPMStatusRow = tPMStatus.findByCode( statusCode);
         if ( tPMStatusRow == null) {
            // load status
            ds.adp( tPMStatus).SelectCommand.Parameters[0].Value = statusCode;

            if ( ds.fillTable( tPMStatus) > 0) {
               tPMStatusRow = tPMStatus.findByCode( statusCode);
            }
         }

         if ( tPMStatusRow == null) {
            tPMStatusRow = tPMStatus.NewtPMStatusRow();
            tPMStatusRow.code = statusCode;
            // Each optional column is copied only when set, so a null in the tutorial leaves the
            // column at its default in the new row.
            if ( !datenRow.IsStatus_nameNull()) {
               tPMStatusRow.name = datenRow.Status_name;
            }
            if ( !datenRow.IsStatus_descriptionNull()) {
               tPMStatusRow.description = datenRow.Status_description;
            }
            if ( !datenRow.IsStatus_sequenceNull()) {
               tPMStatusRow.sequence = datenRow.Status_sequence;
            }
            if ( !datenRow.IsStatus_colorNull()) {
               tPMStatusRow.color = datenRow.Status_color;
            }
            if ( !datenRow.IsStatus_discontinuedNull()) {
               tPMStatusRow.discontinued = datenRow.Status_discontinued;
            }
            if ( !datenRow.IsStatus_releasedNull()) {
               tPMStatusRow.released = datenRow.Status_released;
            }

            // Written at once so the id returned below can be stored on the process step.
            tPMStatus.AddtPMStatusRow( tPMStatusRow);
            _ = ds.update( tPMStatusRow);
         }

         return tPMStatusRow.id;

      } // getStatusId


      /// <summary>
      /// Same lookup-or-create as getStatusId, for the pmType_* columns and tPMType; an empty code
      /// gives -1.
      /// </summary>
      internal int getPmTypeId( SchemaUpdateTutorials.DatenRow datenRow) {
         string pmTypeCode = datenRow.pmType_code;
         if ( pmTypeCode.Length == 0) {
            return -1;
         }

         SchemaTutorialProcessManual.tPMTypeRow tPMTypeRow = tPMType.findByCode( pmTypeCode);
         if ( tPMTypeRow == null) {
            // load type
            ds.adp( tPMType).SelectCommand.Parameters[0].Value = pmTypeCode;

            if ( ds.fillTable( tPMType) > 0) {
               tPMTypeRow = tPMType.findByCode( pmTypeCode);
            }
         }

         if ( tPMTypeRow == null) {
            tPMTypeRow = tPMType.NewtPMTypeRow();
            tPMTypeRow.code = pmTypeCode;
            if ( !datenRow.IspmType_nameNull()) {
               tPMTypeRow.name = datenRow.pmType_name;
            }
            if ( !datenRow.IspmType_descriptionNull()) {
               tPMTypeRow.description = datenRow.pmType_description;
            }
            if ( !datenRow.IspmType_sequenceNull()) {
               tPMTypeRow.sequence = datenRow.pmType_sequence;
            }
            if ( !datenRow.IspmType_colorNull()) {
               tPMTypeRow.color = datenRow.pmType_color;
            }

            tPMType.AddtPMTypeRow( tPMTypeRow);
            _ = ds.update( tPMTypeRow);
         }

         return tPMTypeRow.id;

      } // getPmTypeId


      /// <summary>
      /// Finds or creates the process step for the tutorial row's code and syncs its fields,
      /// writing only when something changed. Returns the step id, or -1 for an empty code.
      /// </summary>
      internal int getPmId( SchemaUpdateTutorials.DatenRow datenRow, int pmFolderId, int statusId, int pmTypeId) {
         string pmCode = datenRow.code;
         if ( pmCode.Length == 0) {
            return -1;
         }

         // The local lookup matches by code only, while the database select below also filters by
         // pmTypeId.
         SchemaTutorialProcessManual.tPMRow tPMRow = tPM.findByCode( pmCode);

         if ( tPMRow == null) {
            // A failed load is only logged; tPMRow stays null and the step is built as a new row
            // below.
            try {
               // load process step
               OleDbParameterCollection oleDbParameters = ds.adp( tPM).SelectCommand.Parameters;
               oleDbParameters[0].Value = pmCode;
               oleDbParameters[1].Value = pmTypeId;

               if ( ds.fillTable( tPM) > 0) {
                  tPMRow = tPM.findByCode( pmCode);
               }

            } catch ( Exception directEx) {
               cDwMsg.writeLine( string.Format( "Error loading process step {0}, pmTypeId = {1} for update", pmCode, pmTypeId), directEx);
            }
         }

         // The source table gives typed column objects, so the raw values, DBNull included, can be
         // read through the indexer.
         SchemaUpdateTutorials.DatenDataTable tutorialTable = (SchemaUpdateTutorials.DatenDataTable)datenRow.Table;

         // New rows get name and folder directly; existing rows receive them through
         // setModifiedValue in the else branch.
         if ( tPMRow == null) {
            tPMRow = tPM.NewtPMRow();
            tPMRow.code = pmCode;
            tPMRow.name = datenRow.name;
            tPMRow.folderId = pmFolderId;
            // Fixed objectType value written into every new process step.
            tPMRow.objectType = 108;

            tPM.AddtPMRow( tPMRow);

         } else {
            // set the fields for updating
            _ = cDb.setModifiedValue( tPMRow, tPM.nameColumn, datenRow[tutorialTable.nameColumn]);
            _ = cDb.setModifiedValue( tPMRow, tPM.folderIdColumn, pmFolderId);
         }

         _ = cDb.setModifiedValue( tPMRow, tPM.nameLongColumn, datenRow[tutorialTable.nameLongColumn]);
         _ = cDb.setModifiedValue( tPMRow, tPM.descriptionColumn, datenRow[tutorialTable.descriptionColumn]);
         _ = cDb.setModifiedValue( tPMRow, tPM.sequenceColumn, datenRow[tutorialTable.sequenceColumn]);
         // -1 from getPmTypeId or getStatusId becomes DBNull, which clears the reference on the
         // step.
         _ = cDb.setModifiedValue( tPMRow, tPM.pmTypeIdColumn, ( pmTypeId == -1) ? Convert.DBNull : pmTypeId);
         _ = cDb.setModifiedValue( tPMRow, tPM.statusIdColumn, ( statusId == -1) ? Convert.DBNull : statusId);

         // Only rows whose RowState has left Unchanged, such as a newly added row, are timestamped
         // and written.
         if ( tPMRow.RowState != DataRowState.Unchanged) {
            dw.timeStamp( tPMRow);
            _ = ds.update( tPMRow);
         }

         return tPMRow.id;

      } // getPmId


      /// <summary>
      /// Finds or creates the attribute of this type on step pmId and copies its value columns from
      /// the tutorial attribute. Returns null when the attribute type cannot be resolved.
      /// </summary>
      internal SchemaTutorialProcessManual.tPMAttributeRow setAttr( int pmId, SchemaUpdateTutorials.AttributeRow attrRow) {
         // ensure DataAdapter has been created for the needed tables
         if ( ds.adp( tPMAttribute) == null) {
            // The three attribute adapters are opened together on first use, so a non-null
            // tPMAttribute adapter implies the category and type adapters exist as well.
            OleDbParameter[] parameters;
            string sql;

            // open the DataAdapter for tPMAttributeCategory
            parameters = new OleDbParameter[] {
               new OleDbParameter( "code", OleDbType.VarWChar, 50),
            };
            sql = "SELECT id, code, name FROM tPMAttributeCategory WHERE (code = ?) ";
            _ = ds.openTableSp( tPMAttributeCategory, sql, parameters, "id", CommandType.Text, false, true);

            // open the DataAdapter for SchemaTutorialProcessManual.tPMAttributeType
            parameters = new OleDbParameter[] {
               new OleDbParameter( "code", OleDbType.VarWChar, 50),
            };
            sql = "SELECT id, code, name, description, dataType, categoryId FROM tPMAttributeType WHERE (code = ?) ";
            _ = ds.openTableSp( tPMAttributeType, sql, parameters, "id", CommandType.Text, false, true);

            // open the DataAdapter for SchemaTutorialProcessManual.tPMAttribute
            parameters = new OleDbParameter[] {
               new OleDbParameter( "pmId", OleDbType.Integer),
               new OleDbParameter( "attrId", OleDbType.Integer),
            };
            sql = "SELECT id, pmId, attrId, vInt, vReal, vString, vDateTime, description FROM tPMAttribute WHERE (pmId = ?) AND (attrId = ?) ";
            _ = ds.openTableSp( tPMAttribute, sql, parameters, "id", CommandType.Text, false, true);
         }

         // Yields -1 when the code or category code is null or lacks the "$DW." prefix. Example:
         // attrCode "$DW.X" with category "Other" gives -1, and null is returned.
         int attrId = getAttrTypeId( attrRow);
         if ( attrId == -1) {
            return null;
         }

         // Pairs (pmId, attrId) identify an attribute, matching the two select parameters below.
         SchemaTutorialProcessManual.tPMAttributeRow tPMAttributeRow = tPMAttribute.findByPmIdAndAttrId( pmId, attrId);
         if ( tPMAttributeRow == null) {
            // load attribute
            OleDbParameterCollection oleDbParameters = ds.adp( tPMAttribute).SelectCommand.Parameters;
            oleDbParameters[0].Value = pmId;
            oleDbParameters[1].Value = attrId;

            if ( ds.fillTable( tPMAttribute) > 0) {
               tPMAttributeRow = tPMAttribute.findByPmIdAndAttrId( pmId, attrId);
            }
         }

         SchemaUpdateTutorials.AttributeDataTable tutorialTable = (SchemaUpdateTutorials.AttributeDataTable)attrRow.Table;

         if ( tPMAttributeRow == null) {
            tPMAttributeRow = tPMAttribute.NewtPMAttributeRow();
            tPMAttributeRow.pmId = pmId;
            tPMAttributeRow.attrId = attrId;
            tPMAttribute.AddtPMAttributeRow( tPMAttributeRow);
         }

         // All five value columns are copied, so a DBNull in the tutorial row is passed on for
         // that column.
         _ = cDb.setModifiedValue( tPMAttributeRow, tPMAttribute.vIntColumn, attrRow[tutorialTable.vIntColumn]);
         _ = cDb.setModifiedValue( tPMAttributeRow, tPMAttribute.vRealColumn, attrRow[tutorialTable.vRealColumn]);
         _ = cDb.setModifiedValue( tPMAttributeRow, tPMAttribute.vStringColumn, attrRow[tutorialTable.vStringColumn]);
         _ = cDb.setModifiedValue( tPMAttributeRow, tPMAttribute.vDateTimeColumn, attrRow[tutorialTable.vDateTimeColumn]);
         _ = cDb.setModifiedValue( tPMAttributeRow, tPMAttribute.descriptionColumn, attrRow[tutorialTable.descriptionColumn]);

         // New rows are Added and are always written; existing rows are written only after a
         // change.
         if ( tPMAttributeRow.RowState != DataRowState.Unchanged) {
            _ = ds.update( tPMAttributeRow);
         }

         return tPMAttributeRow;

      } // setAttr


      /// <summary>
      /// Resolves an attribute type id inside its category, creating category and type when
      /// missing. Returns -1 for a null or unprefixed code or an unresolved category.
      /// </summary>
      private int getAttrTypeId( SchemaUpdateTutorials.AttributeRow attrRow) {
         if ( attrRow.IsattrCodeNull()) {
            return -1;
         }
         string attrCode = attrRow.attrCode;
         if ( !attrCode.StartsWith( "$DW.")) {
            return -1;
         }

         int categoryId = getAttrCategoryId( attrRow);
         if ( categoryId == -1) {
            return -1;
         }

         // The database is queried by code alone, but the local match also needs the category. A
         // type row with the same code in another category is loaded, yet does not match here.
         SchemaTutorialProcessManual.tPMAttributeTypeRow tPMAttributeTypeRow = tPMAttributeType.findByCategoryAndCode( categoryId, attrCode);
         if ( tPMAttributeTypeRow == null) {
            // load attribute type
            ds.adp( tPMAttributeType).SelectCommand.Parameters[0].Value = attrCode;

            if ( ds.fillTable( tPMAttributeType) > 0) {
               tPMAttributeTypeRow = tPMAttributeType.findByCategoryAndCode( categoryId, attrCode);
            }
         }

         if ( tPMAttributeTypeRow == null) {
            tPMAttributeTypeRow = tPMAttributeType.NewtPMAttributeTypeRow();
            tPMAttributeTypeRow.code = attrCode;
            tPMAttributeTypeRow.categoryId = categoryId;
            if ( !attrRow.IsattrNameNull()) {
               tPMAttributeTypeRow.name = attrRow.attrName;
            }
            if ( !attrRow.IsattrTypeDescriptionNull()) {
               tPMAttributeTypeRow.description = attrRow.attrTypeDescription;
            }
            // dataType falls back to 0 when the tutorial gives none.
            tPMAttributeTypeRow.dataType = attrRow.IsattrDataTypeNull() ? 0 : attrRow.attrDataType;

            tPMAttributeType.AddtPMAttributeTypeRow( tPMAttributeTypeRow);
            _ = ds.update( tPMAttributeTypeRow);
         }

         return tPMAttributeTypeRow.id;

      } // getAttrTypeId


      /// <summary>
      /// Resolves the "$DW."-prefixed category code to a tPMAttributeCategory id, inserting it with
      /// the optional name when it is unknown; otherwise returns -1.
      /// </summary>
      private int getAttrCategoryId( SchemaUpdateTutorials.AttributeRow attrRow) {
         if ( attrRow.IscategoryCodeNull()) {
            return -1;
         }
         string attrCategoryCode = attrRow.categoryCode;
         if ( !attrCategoryCode.StartsWith( "$DW.")) {
            return -1;
         }

         SchemaTutorialProcessManual.tPMAttributeCategoryRow tPMAttributeCategoryRow = tPMAttributeCategory.findByCode( attrCategoryCode);
         if ( tPMAttributeCategoryRow == null) {
            // load attribute category
            ds.adp( tPMAttributeCategory).SelectCommand.Parameters[0].Value = attrCategoryCode;

            if ( ds.fillTable( tPMAttributeCategory) > 0) {
               tPMAttributeCategoryRow = tPMAttributeCategory.findByCode( attrCategoryCode);
            }
         }

         if ( tPMAttributeCategoryRow == null) {
            tPMAttributeCategoryRow = tPMAttributeCategory.NewtPMAttributeCategoryRow();
            tPMAttributeCategoryRow.code = attrCategoryCode;
            if ( !attrRow.IscategoryNameNull()) {
               tPMAttributeCategoryRow.name = attrRow.categoryName;
            }

            tPMAttributeCategory.AddtPMAttributeCategoryRow( tPMAttributeCategoryRow);
            _ = ds.update( tPMAttributeCategoryRow);
         }

         return tPMAttributeCategoryRow.id;

      } // getAttrCategoryId


      #region Programme

      /// <summary>
      /// Makes the step's portal programs match the tutorial's programme rows: it updates rows
      /// matched by name, inserts missing ones and deletes rows not named in the input.
      /// </summary>
      internal void setPortalProgram( int pmId, SchemaUpdateTutorials.DatenRow datenRow) {

         SchemaUpdateTutorials.ProgrammeRow[] programmeRows = datenRow.GetProgrammeRows();
         // With no programme rows the method returns before loading anything, so existing programs
         // of the step are kept, not deleted.
         if ( programmeRows.Length == 0) {
            return;
         }

         // open the DataAdapter for SchemaTutorialProcessManual.tPortalProgram
         if ( ds.adp( tPortalProgram) == null) {
            OleDbParameter[] parameters = new OleDbParameter[] {
               new OleDbParameter( "pmId", OleDbType.Integer),
            };
            string sql = "SELECT id, name, description, sequence, toolTip, commandLine, applicationId, active, programType, pmId, projectActivationRequired " +
                         "FROM tPortalProgram WHERE (pmId = ?) ";
            _ = ds.openTableSp( tPortalProgram, sql, parameters, "id", CommandType.Text, false, true);
         }

         ds.adp( tPortalProgram).SelectCommand.Parameters[0].Value = pmId;
         // All programs currently linked to pmId are loaded; the matching below depends on this
         // full set.
         _ = ds.fillTable( tPortalProgram, true);

         // Safe to index [0] because the empty case has already returned.
         SchemaUpdateTutorials.ProgrammeDataTable tutorialTable = (SchemaUpdateTutorials.ProgrammeDataTable)programmeRows[0].Table;

         foreach ( SchemaUpdateTutorials.ProgrammeRow programmeRow in programmeRows) {
            // Programmes without a name cannot be matched and are skipped.
            if ( programmeRow.IsnameNull()) {
               continue;
            }

            SchemaTutorialProcessManual.tPortalProgramRow tPortalProgramRow = tPortalProgram.findByName( programmeRow.name);
            if ( tPortalProgramRow == null) {
               tPortalProgramRow = tPortalProgram.NewtPortalProgramRow();
               tPortalProgramRow.pmId = pmId;
               tPortalProgramRow.name = programmeRow.name;
               // The default for a new row; the activeColumn copy below then replaces it with the
               // tutorial value.
               tPortalProgramRow.active = false;

               tPortalProgram.AddtPortalProgramRow( tPortalProgramRow);
            }

            _ = cDb.setModifiedValue( tPortalProgramRow, tPortalProgram.descriptionColumn, programmeRow[tutorialTable.descriptionColumn]);
            _ = cDb.setModifiedValue( tPortalProgramRow, tPortalProgram.sequenceColumn, programmeRow[tutorialTable.sequenceColumn]);
            _ = cDb.setModifiedValue( tPortalProgramRow, tPortalProgram.toolTipColumn, programmeRow[tutorialTable.toolTipColumn]);
            _ = cDb.setModifiedValue( tPortalProgramRow, tPortalProgram.commandLineColumn, programmeRow[tutorialTable.commandLineColumn]);
            _ = cDb.setModifiedValue( tPortalProgramRow, tPortalProgram.applicationIdColumn, programmeRow[tutorialTable.applicationIdColumn]);
            _ = cDb.setModifiedValue( tPortalProgramRow, tPortalProgram.activeColumn, programmeRow[tutorialTable.activeColumn]);
            _ = cDb.setModifiedValue( tPortalProgramRow, tPortalProgram.programTypeColumn, programmeRow[tutorialTable.programTypeColumn]);
            _ = cDb.setModifiedValue( tPortalProgramRow, tPortalProgram.projectActivationRequiredColumn, programmeRow[tutorialTable.projectActivationRequiredColumn]);

            if ( tPortalProgramRow.RowState != DataRowState.Unchanged) {
               _ = ds.update( tPortalProgramRow);
            }

            // Removing the row only takes it out of the local table, so it is not deleted in the
            // database. It leaves only unmatched rows behind, and a name repeated in the input
            // finds no row the second time.
            tPortalProgram.RemovetPortalProgramRow( tPortalProgramRow);
         }

         // Example: the database holds A, B and C and the input names A and C, so only B is left
         // here and deleted.
         if ( tPortalProgram.Count > 0) {
            // remaining rows are rows to be deleted
            foreach ( SchemaTutorialProcessManual.tPortalProgramRow tPortalProgramRow in tPortalProgram) {
               tPortalProgramRow.Delete();
            }

            _ = ds.update( tPortalProgram);

            // Cleared so the next call for another pmId starts with an empty table.
            tPortalProgram.Clear();
         }

      } // setPortalProgram

      #endregion


      #region Cleanup for Tutorials in Process Manual and User Management

      /// <summary>
      /// deletes all process steps with the given code prefix, which are not part of the provided codes
      /// </summary>
      /// <param name="codePrefix"></param>
      /// <param name="usedCodes"></param>
      internal int cleanup( char codePrefix, string usedCodes) {
         // Stays 0 when the delete statement throws.
         int noOfDeletions = 0;

         try {
            // this method deletes all pm-rows with the given code prefix for all other pm-rows, which are not part of the provided codes
            OleDbParameter[] parameters = new OleDbParameter[] {
               cDb.newParam("codePrefix", OleDbType.VarWChar, 10, "$DW." + codePrefix + ".%"),
               cDb.newParam("excludedCodes", OleDbType.VarWChar, usedCodes),
            };
            // The prefix is passed as a parameter value; the pattern matches codes like "$DW.T.xyz".
            // Any such step whose code is missing from usedCodes is deleted, so an empty list
            // removes every step with that prefix.
            string sql = "DELETE FROM tPM WHERE (code like ?) AND (not (code in (SELECT s FROM stringTblFromList2(?)))) ";
            // The returned count is what cleanup reports as the number of deleted steps.
            noOfDeletions = ds.database.execute( sql, parameters);

            // Only for prefix 'T', and only when none of this instance's folder lookups loaded an
            // existing folder from the database.
            if ( !_anyFolderExists && codePrefix == 'T') {
               // cleanup  for tDwLinkList
               sql = "DELETE FROM tDwLinkList WHERE keywords = 'Tutorials' ";
               int linkRows = ds.database.execute( sql);
               // The message is shown only when link rows were actually removed.
               if ( linkRows > 0) {
                  cDwMsg.info( rscMainMessages.cTutorialProcessManualDs_tutorialsNoInPM);
               }
            }

         } catch ( Exception ex) {
            // Errors are logged and not rethrown, so callers receive the count gathered so far.
            cDwMsg.writeLine( "Tutorial cleanup failed", ex);
         }

         return noOfDeletions;

      } // cleanup

      #endregion


      /// <summary>
      /// sets the date value of the given attribute
      /// </summary>
      /// <param name="attributeRow"></param>
      /// <param name="dt"></param>
      internal void setAttr( SchemaTutorialProcessManual.tPMAttributeRow attributeRow, DateTime dt) {
         // Writes a date into an attribute row from setAttr, logging instead of throwing on
         // failure.
         try {
            // only for 'real' dt's
            if ( dt.Year >= 2000) {

               // Example: DateTime.MinValue has year 1 and is skipped, while 2015-06-01 is written
               // only when setModifiedValue returns true.
               if ( cDb.setModifiedValue( attributeRow, tPMAttribute.vDateTimeColumn, dt)) {
                  _ = ds.update( attributeRow);
               }
            }
         } catch ( Exception ex) {
            cDwMsg.writeLine( "Cannot set document date attribute", ex);
         }

      } // setAttr


   } // cTutorialProcessManualDs
} // Belmeza.Main.Help
