/*
 * Runs a dialog that logs on to a remote service, downloads tutorials, templates and fair
 * information into local folders, and records the downloaded tutorial and template entries with
 * file links to them. cmdOk_Click checks the inputs and logs on, then runs each checked section:
 * getTutorials and getTemplates go through requestProcessSteps, which fetches a list with
 * importUpdateTutorialDs and fetches files through downloadFileAndCreateLink and downloadFile;
 * fair information goes through cDownLoadFairInfo. One client and session token last for a single
 * OK click and are shared by all of these methods. Cancel sets _cancel, and checkCancel polls it
 * between steps. _documentsUpdated gathers the summary that showResult displays. start runs the
 * form as one instance on its own UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.ServiceModel;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.IO;

using Belmeza.Utility.Basics;
using Belmeza.Utility;
using Belmeza.Utility.Info;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.ListManager;
using Belmeza.WcfService;
using Belmeza.Utility.Archive;
using Belmeza.Event.FairInfo;
using System.Threading;
using cDownLoadFairInfo = Belmeza.Event.FairInfo.fUpdateFairInfo.cDownLoadFairInfo;

namespace Belmeza.Main.Help
{
    public partial class fUpdateTutorials : Belmeza.Utility.ControlLib.fDwForm, IDownloadForm
    {
        Belmeza.WcfService.DwConnectClient _dwClient = null;
        string _sessionToken = null;
        /// <summary>
        /// The single open instance. runUpdateForm sets it on the form's own thread, and OnClosing
        /// or a failed startup clears it; start uses it to raise an open form instead of making a
        /// second one.
        /// </summary>
        static fUpdateTutorials _fUpdateTutorials = null;
        string _tutorialPath, _templatePath;
        int _primaryPmFolderId = -1;
        bool _cancel = false;
        /// <summary>
        /// True only when the form runs its own message loop through start; cmdOk_Click then shows
        /// the summary and closes the form itself.
        /// </summary>
        bool _useOwnMessageQueue = false;
        /// <summary>
        /// True only while cmdOk_Click is running; OnClosing reads it to turn a close request into
        /// a cancel request.
        /// </summary>
        bool _downloadRunning = false;
        
        /// <summary>
        /// Chooses how downloadFile reads a file: one stream copy when true, the GetChunk loop when
        /// false.
        /// </summary>
        static bool useStream = true;
        /// <summary>
        /// Collects one line per updated document, the fair info result and the deletion counts
        /// across all sections of one run, for showResult.
        /// </summary>
        readonly StringBuilder _documentsUpdated = new StringBuilder();

        /// <summary>
        /// The password eye control gets the password box it toggles.
        /// </summary>
        fUpdateTutorials()
        {
            InitializeComponent();
            passwordEye.txtBoxPassword = txtPassword;
        }

        /// <summary>
        /// Only start calls this overload, with true, so the dialog closes itself when a run
        /// finishes.
        /// </summary>
        fUpdateTutorials(bool useOwnMessageQueue) : this()
        {
            _useOwnMessageQueue = useOwnMessageQueue;
            // Without a database the fields stay blank and the fair info group stays as designed.
            if (dw.whDb == null)
                return;

            // Eight asterisks mark that a stored encrypted password exists; cmdOk_Click tests for
            // exactly this text and then decrypts the stored value instead of using the box.
            txtLogin.Text = dw.dwSetting[settingT.tutorial_http_login].ToString();
            if (dw.dwSetting.getValue2(settingT.tutorial_http_login) != "")
                txtPassword.Text = "********";

            txtTutorialFolder.Text = dw.dwSetting.s(settingT.tutorial_file_path);
            txtTemplateFolder.Text = dw.dwSetting.s(settingT.seed_file_path);

            // Without the fairInfo site license the group is hidden and unchecked, and the form
            // shrinks by the gap it leaves. Example: a group bottom of 300 against a templates
            // bottom of 220 gives delta 80, so the OK button moves up 80 and the height drops by
            // 80.
            if (dw.userRights().checkSiteLic(licenseT.fairInfo))
                cDownLoadFairInfo.initDwfiFile(txtDwfiFile);
            else
            {
                grpFairInfo.Visible = false;
                chkUpdateFairInfo.Checked = false;
                int delta = grpFairInfo.Bottom - grpTemplates.Bottom;
                cmdOk.Top -= delta;
                Height -= delta;
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // While a download runs, closing only requests cancellation, which the next
            // checkCancel carries out; the dialog stays open under the running download, and
            // answering No keeps the download going.
            if( _downloadRunning)
            {
                if (cDwMsg.question(rscMainMessages.fUpdateTutorials_cancelDownload, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                cmdCancel_Click(this, e);
                e.Cancel = true;
                return;
            }
            // Clearing the static lets the next start call build a new form.
            _fUpdateTutorials = null;
            base.OnClosing(e);
        }

        /// <summary>
        /// Gives cDownLoadFairInfo.requestDwfiFile, which receives this form, access to the status
        /// label and progress bar.
        /// </summary>
        ToolStripStatusLabel IDownloadForm.lblStatus => lblStatus;

        ToolStripProgressBar IDownloadForm.statusBar => statusBar;

        private void cmdSelectTutorialFolder_Click(object sender, EventArgs e)
        {
            // The stored text goes through replaceAttribs before it is used as the dialog's start
            // folder; an empty return from the picker leaves the text box unchanged.
            string init = txtTutorialFolder.Text.replaceAttribs(true);

            string selectedPath = cDwFile.getFolderName(this, rscMainMessages.fUpdateTutorials_cmdSelectTutorialFolder_Click, init, true);
            if (selectedPath != "")
            {
                txtTutorialFolder.Text = selectedPath;
            }
        }

        private void cmdSelectTemplateFolder_Click(object sender, EventArgs e)
        {
            // Same steps as the tutorial picker, applied to the template folder box.
            string init = txtTemplateFolder.Text.replaceAttribs(true);

            string selectedPath = cDwFile.getFolderName(this, rscMainMessages.fUpdateTutorials_cmdSelectTutorialFolder_Click, init, true);
            if (selectedPath != "")
            {
                txtTemplateFolder.Text = selectedPath;
            }
        }


        private void cmdSelectDwFiFile_Click(object sender, EventArgs e)
        {
            // cDownLoadFairInfo picks the file and writes it into the read-only box.
            cDownLoadFairInfo.selectDwfiFile(txtDwfiFile);
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            // The button stays disabled for the whole run, because DoEvents calls during the
            // download could otherwise start a second run on top of the first.
            cmdOk.Enabled = false;
            bool close = false;
            // Null means no logon was tried yet. Once it becomes "" just before Logon, the finally
            // block calls Logoff even if Logon failed.
            _sessionToken = null;
            try
            {
                _downloadRunning = true;
                // initCancel clears _cancel, so this first checkCancel only pumps pending
                // messages.
                initCancel();
                checkCancel();
                if (txtLogin.Text == "")
                    cDwMsg.error(rscMainMessages.fUpdateTutorials_cmdOk_Click1);
                if (txtPassword.Text == "")
                    cDwMsg.error(rscMainMessages.fUpdateTutorials_cmdOk_Click2);
                if (chkUpdateTutorials.Checked)
                {
                    if (txtTutorialFolder.Text == "")
                        cDwMsg.error(rscMainMessages.fUpdateTutorials_cmdOk_Click3);
                    // The folder is stored expanded and without a trailing backslash, e.g.
                    // "D:\Tut\" becomes "D:\Tut"; the unexpanded box text is what gets saved to
                    // the settings later.
                    _tutorialPath = txtTutorialFolder.Text.replaceAttribs(true).TrimEnd('\\');
                    if (!Directory.Exists(_tutorialPath))
                    {
                        Directory.CreateDirectory(_tutorialPath);
                    }
                }
                if (chkUpdateTemplates.Checked)
                {
                    if (txtTemplateFolder.Text == "")
                        cDwMsg.error(rscMainMessages.fUpdateTutorials_cmdOk_Click3);
                    _templatePath = txtTemplateFolder.Text.replaceAttribs(true).TrimEnd('\\');
                    if (!Directory.Exists(_templatePath))
                    {
                        Directory.CreateDirectory(_templatePath);
                    }
                }

                // The handler is added here and removed in finally, so it applies only to this
                // session. While it is attached, any server certificate with policy errors is
                // refused.
                ServicePointManager.ServerCertificateValidationCallback += validateServerCertificate;

                statusBar.Value = 0;
                // Four steps per checked section; requestProcessSteps later adds the link count.
                // Example: tutorials and templates checked gives 2 * 4 = 8, and a tutorial list
                // with 5 links raises it to 13.
                statusBar.Maximum = (
                    (chkUpdateTutorials.Checked ? 1 : 0)
                    + (chkUpdateTemplates.Checked ? 1 : 0)
                    + (chkUpdateFairInfo.Checked ? 1 : 0)
                    ) * 4;

                lblStatus.Text = rscMainMessages.fUpdateTutorials_status1;

                _primaryPmFolderId = -1;
                // Lets the label repaint before the blocking logon.
                Application.DoEvents();

                // The argument names the client endpoint configuration to use.
                _dwClient = new Belmeza.WcfService.DwConnectClient("dw.fairInfo");

                _sessionToken = "";
                string pw = txtPassword.Text;
                // The placeholder is replaced by the decrypted stored password, so a saved
                // password works without being retyped.
                if (pw == "********")
                    pw = cDwCrypto.decryptString2(dw.dwSetting.getValue2(settingT.tutorial_http_login));
                if (!_dwClient.Logon(txtLogin.Text, pw, out _sessionToken))
                    throw cDwMsg.dwException(rscMainMessages.fUpdateTutorials_getTutorials
                            , _dwClient.GetError(_sessionToken));

                cDwMsg.writeLine("DW.tutorialServer logon 1");

                // One key per line, naming each checked section, sent to the server together with
                // system information.
                StringBuilder sbConfigKeys = new StringBuilder();
                if (chkUpdateTutorials.Checked)
                    sbConfigKeys.AppendLine("Tutorials");
                if (chkUpdateTemplates.Checked)
                    sbConfigKeys.AppendLine("Templates");
                if (chkUpdateFairInfo.Checked)
                    sbConfigKeys.AppendLine("FairInfo");

                _dwClient.GetString(_sessionToken, xmlListT.configLogin, sbConfigKeys.ToString(), SchemaTypeExchange.systemInfo(true));

                // Set once per session, before any list or file transfer.
                _dwClient.SetChunkSize(_sessionToken, 262144);
                checkCancel();

                if (chkUpdateTutorials.Checked && !_cancel)
                {
                    getTutorials();
                    // The folder setting is written only after its section finished without an
                    // exception, and it keeps the raw text with attributes unexpanded.
                    if (dw.dwSetting[settingT.tutorial_file_path].ToString() != txtTutorialFolder.Text)
                        dw.dwSetting[settingT.tutorial_file_path] = txtTutorialFolder.Text;
                }
                if (chkUpdateTemplates.Checked && !_cancel)
                {
                    getTemplates();
                    if (dw.dwSetting[settingT.seed_file_path].ToString() != txtTemplateFolder.Text)
                        dw.dwSetting[settingT.seed_file_path] = txtTemplateFolder.Text;
                }
                if (chkUpdateFairInfo.Checked && !_cancel)
                {
                    lblPMName.Text = rscMainCaptions.fUpdateTutorials_fairInfo;
                    cDownLoadFairInfo.requestDwfiFile(this, _dwClient, _sessionToken, txtDwfiFile.Text, checkCancel);
                    // A blank line separates the fair info result from entries added by earlier
                    // sections.
                    if (_documentsUpdated.Length > 0)
                        _documentsUpdated.AppendLine();
                    _documentsUpdated.AppendFormat(cDownLoadFairInfo.requestDwfiInfo(txtDwfiFile.Text));
                    lblPMName.Text = null;
                }

                // Reached only when every checked section finished, so a failed run never replaces
                // the stored login. pw already holds the decrypted value when the placeholder was
                // kept.
                if (chkSavePassword.Checked)
                    dw.dwSetting.setValue1and2(settingT.tutorial_http_login, txtLogin.Text, cDwCrypto.encryptString2(pw));

                // Opens the folder of the first processed entry; display errors are swallowed so
                // that they cannot fail a finished download.
                if (_primaryPmFolderId != -1)
                {
                    try
                    {
                        cSwitchPanel.ShowPM(new sIdOt(_primaryPmFolderId, objectT.folderPM), null);
                    }
                    catch
                    {
                    }
                }

                // In own-thread mode the summary is shown and the form closes; otherwise the
                // dialog stays open after the run.
                if (_useOwnMessageQueue)
                {
                    showResult();
                    close = true;
                }
            }
            catch (Exception ex)
            {
                // DialogResult None keeps a modal dialog open after the error, so OK's result does
                // not close it.
                cDwMsg.error(rscMainMessages.fUpdateTutorials_cmdOk_Click4, ex);
                DialogResult = DialogResult.None;
            }
            finally
            {
                try
                {
                    // Logoff errors are ignored so that the cleanup below always runs.
                    if (_sessionToken != null)
                    {
                        cDwMsg.writeLine("Logoff from session");
                        _dwClient.Logoff(_sessionToken);
                        _sessionToken = null;
                    }
                }
                catch { }
                _dwClient = null;
                // Unhooking here pairs with the += above, including when the run failed or was
                // cancelled.
                ServicePointManager.ServerCertificateValidationCallback -= validateServerCertificate;
                _downloadRunning = false;
                if (close)
                    this.Close();
                else 
                {
                    // After a failed or cancelled run the form stays open and only the cancel
                    // button is hidden.
                    cmdCancel.Visible = false;
                }
                cmdOk.Enabled = true;
            }
        }

        /// <summary>
        /// Accepts a certificate only when SslPolicyErrors is None, and logs the subject and errors
        /// of each refused one.
        /// </summary>
        private bool validateServerCertificate(Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors != SslPolicyErrors.None)
                cDwMsg.writeLine("fUpdateTutorials: Rejected Certificate {0} error: {1}", certificate?.Subject, sslPolicyErrors);
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        void showResult()
        {
            if (_documentsUpdated.Length > 0)
            {
                // The collected lines are passed wrapped in an exception object as the detail of
                // an info message.
                cDwMsg.info(this, rscMainMessages.fUpdateTutorials_start1New, cDwMsg.dwException("", _documentsUpdated.ToString()));
            }
            else
            {
                cDwMsg.info(rscMainMessages.fUpdateTutorials_start2);
            }
        }

        void getTutorials()
        {
            // Links get the folder text as typed, without replaceAttribs, while files are written
            // to the expanded _tutorialPath.
            string dynamicPath = txtTutorialFolder.Text.TrimEnd('\\');

            requestProcessSteps('T', "TUTDEPLOY", _tutorialPath, dynamicPath, rscMainMessages.fUpdateTutorials_statusTutorial);

            // A missing showPMS license is only logged; the download itself already finished.
            if (!dw.userRights().checkSiteLic(licenseT.showPMS))
                cDwMsg.writeLine(rscMainMessages.fUpdateTutorials_requestLicensePM);
        }

        void getTemplates()
        {
            // Same flow as tutorials with prefix 'V'; both paths are derived from the template
            // folder box.
            requestProcessSteps('V', "SEEDDEPLOY", _templatePath, txtTemplateFolder.Text.TrimEnd('\\')
                        , rscMainMessages.fUpdateTutorials_statusTemplate);
        }

        cUpdateTutorialsDs importUpdateTutorialDs(xmlListT xmlListType, List<int> idList, string listCode)
        {
            // A handle of 0 means the server built no list; its error text goes into the
            // exception.
            int handle = _dwClient.CreateList(_sessionToken, xmlListType, listCode, idList.ToArray());
            if (handle == 0)
                throw cDwMsg.dwException("no handle for list\n{0}", _dwClient.GetError(_sessionToken));

            cUpdateTutorialsDs updateTutorialDs = new cUpdateTutorialsDs();
            using (MemoryStream ms1 = new MemoryStream())
            {
                // Chunks are appended until GetChunk returns 0 or less; the handle is released
                // only after the last one is read.
                for (; ; )
                {
                    byte[] byteArray;
                    int actualLength = _dwClient.GetChunk(_sessionToken, handle, out byteArray);
                    if (actualLength <= 0)
                        break;
                    ms1.Write(byteArray, 0, actualLength);
                }
                _dwClient.ReleaseStream(_sessionToken, handle);

                statusBar.Increment(1);
                lblStatus.Text = rscMainMessages.fUpdateTutorials_status4;
                Application.DoEvents();

                try
                {
                    // The stream is rewound after writing, otherwise parsing would start at its
                    // end.
                    ms1.Position = 0;
                    updateTutorialDs.readStream(ms1);
                }
                catch (Exception ex)
                {
                    // If parsing fails, the raw bytes are written over tutorialUpdate.zip in the
                    // temp folder and the error names that path.
                    ms1.Position = 0;
                    string file = Path.Combine(Path.GetTempPath(), "tutorialUpdate.zip");
                    using (FileStream fs1 = new FileStream(file, FileMode.Create))
                    {
                        ms1.WriteTo(fs1);
                    }
                    throw cDwMsg.dwException("Bad downloaded list", ex, "content dumped to " + file);
                }
            }

            return updateTutorialDs;
        }

        /// <summary>
        /// Returns the latest LastWriteTimeUTC of the rows, or DateTime.MinValue when there are no
        /// rows or no times. fileUpdated ends true when a file was downloaded under a non-empty
        /// parent; under an empty parent each updated name goes straight into the summary and the
        /// flag is reset.
        /// </summary>
        DateTime downloadFileAndCreateLink(sIdOt parentItem, List<SchemaUpdateTutorials.LinksRow> linksRows, string targetPath, string dynamicPath, out bool fileUpdated)
        {
            const cUtilityBaseConnect.createLinkActionT createLinkMode = cUtilityBaseConnect.createLinkActionT.newLinkWithParent;

            DateTime fileWriteTime = DateTime.MinValue;
            fileUpdated = false;

            if (linksRows.Count == 0)
                return fileWriteTime;

            // All rows come from one dataset, so the first row gives the column objects used
            // below.
            cUpdateTutorialsDs updateTutorialDs = (cUpdateTutorialsDs)linksRows[0].Table.DataSet;

            foreach (SchemaUpdateTutorials.LinksRow linksRow in linksRows)
            {
                string fileName = null;
                // A row with a hash and an expanded URL names a server file to download; otherwise
                // its plain url is linked as it is.
                if (!linksRow.IshashNull() && linksRow.hash != "" && !linksRow.IsurlExpandedNull())
                {
                    string generatedName = downloadFile(linksRow, targetPath, ref fileUpdated);
                    if (generatedName != null)
                    {
                        if(fileUpdated && parentItem.empty)
                        {
                            _documentsUpdated.AppendLine(linksRow.name);
                            fileUpdated = false;
                        }
                        fileName = string.Format(@"{0}\{1}", dynamicPath, generatedName);
                    }
                }
                else if (!linksRow.IsurlNull())
                {
                    fileName = linksRow.url;
                    string localFileName = linksRow.url.replaceAttribs(true);
                    // A url without "/" is treated as a local path: a file that is missing or
                    // cannot be checked gets no link. Other urls are linked unchecked.
                    if (!localFileName.Contains("/"))
                    {
                        try
                        {
                            if (!File.Exists(localFileName))
                                fileName = null;
                        }
                        catch
                        {
                            fileName = null;
                        }
                    }
                }

                if (!linksRow.IsLastWriteTimeUTCNull())
                {
                    DateTime lastWriteTimeUTC = linksRow.LastWriteTimeUTC;
                    if (lastWriteTimeUTC > fileWriteTime)
                        fileWriteTime = lastWriteTimeUTC;
                }

                if (fileName != null)
                {
                    try
                    {
                        int action = 0;
                        // Each nullable flag adds one of two opposite bits, and null adds neither.
                        // Example: diaShow true, showExtern null, directlyStart false,
                        // showInPortal true gives diaShow | showFilename | showInPortal.
                        if (!linksRow.IsdiaShowNull())
                            action |= linksRow.diaShow ? (int)actionFlagsT.diaShow : (int)actionFlagsT.diaHide;
                        if (!linksRow.IsshowExternNull())
                            action |= linksRow.showExtern ? (int)actionFlagsT.showExtern : (int)actionFlagsT.showIntern;
                        if (!linksRow.IsdirectlyStartNull())
                            action |= linksRow.directlyStart ? (int)actionFlagsT.startDirectly : (int)actionFlagsT.showFilename;
                        if (!linksRow.IsshowInPortalNull())
                            action |= linksRow.showInPortal ? (int)actionFlagsT.showInPortal : (int)actionFlagsT.hideInPortal;

                        cUtilityConnect.iUtility.createFileLink(parentItem
                                                                , linksRow.name
                                                                , fileName, null
                                                                , linksRow[updateTutorialDs.Links.descriptionColumn].ToString()
                                                                , linksRow[updateTutorialDs.Links.keywordsColumn].ToString()
                                                                , linksRow[updateTutorialDs.Links.infoColumn].ToString()
                                                                , action, createLinkMode
                                                                , out string newItemRef
                                                                );
                    }
                    catch (Exception ex)
                    {
                        // A failed link only warns; choosing Cancel aborts the whole run through
                        // the no-error exception.
                        if (cDwMsg.warning(this, rscMainMessages.fUpdateTutorials_requestTutorials1, ex,
                                        MessageBoxButtons.OKCancel, linksRow.name) == DialogResult.Cancel)
                        {
                            throw cDwMsg.noErrorException;
                        }
                    }
                }

                // One progress step per link row, matching the Links.Count that
                // requestProcessSteps added to Maximum.
                statusBar.Increment(1);
                checkCancel();
            }
            return fileWriteTime;
        }

        /// <summary>
        /// This returns the local file name, or null when the existing file could not be hashed or
        /// the server gave no file for one not present here.
        /// </summary>
        string downloadFile(SchemaUpdateTutorials.LinksRow linkRow, string targetPath, ref bool fileUpdated)
        {
            // Only the file name part of the server path is kept, so all files land directly in
            // targetPath.
            string fileName = Path.GetFileName(linkRow.urlExpanded);
            FileInfo fileInfo = new FileInfo(Path.Combine(targetPath, fileName));
            bool hasToBeDownloaded = true;
            // An existing local file is downloaded again only when its hash differs from the row's
            // hash; a matching file is left as it is.
            if (cFileExtender.Exists(fileInfo, 0))
            {
                string hash1 = cFileHash.hash1(fileInfo);
                if (hash1 == null)
                    return null;
                hasToBeDownloaded = (hash1 != linkRow.hash);
            }

            if (hasToBeDownloaded)
            {
                // A handle of 0 means the server gave no file; an existing local copy is then kept
                // and linked.
                int blobHandle = _dwClient.OpenFile(_sessionToken, linkRow.parentId, linkRow.urlExpanded);
                if (blobHandle != 0)
                {
                    System.Console.WriteLine("copy: {0}", linkRow.urlExpanded);
                    using (FileStream fs1 = new FileStream(fileInfo.FullName, FileMode.Create))
                    {
                        if (useStream)
                        {
                            using (var stream = _dwClient.GetStream(_sessionToken, blobHandle))
                            {
                                stream?.CopyTo(fs1, 65536);
                            }
                        }
                        else
                        {
                            for (; ; )
                            {
                                byte[] byteArray;
                                int actualLength = _dwClient.GetChunk(_sessionToken, blobHandle, out byteArray);
                                if (actualLength <= 0)
                                    break;
                                fs1.Write(byteArray, 0, actualLength);
                            }
                        }
                    }
                    // Released only after a successful open; fileUpdated is set only when bytes
                    // were actually written.
                    _dwClient.ReleaseStream(_sessionToken, blobHandle);
                    fileUpdated = true;
                }
                else if (!fileInfo.Exists)
                {
                    // The server gave no file for one not present here: there is nothing to link.
                    return null;
                }
            }

            // The local file takes the server's write time; errors here are ignored, since the
            // file is already in place.
            if (!linkRow.IsLastWriteTimeUTCNull())
            {
                try
                {
                    if (fileInfo.Exists)
                    {
                        fileInfo.LastWriteTimeUtc = linkRow.LastWriteTimeUTC;
                    }
                }
                catch { }
            }

            return fileName;
        }
        
        private void requestProcessSteps(char codePrefix, string listCode, string targetPath, string dynamicPath, string msgPrefix)
        {
            // Every status line of this section starts with the section name and ": ".
            msgPrefix += @": ";
            try
            {
                List<int> pmIdList = new List<int>();

                statusBar.Increment(1);
                lblStatus.Text = msgPrefix + rscMainMessages.fUpdateTutorials_status6;
                checkCancel();

                // Three fixed slots, one per custom site license, and unlicensed slots stay null.
                // Example: with prefix 'T' and customCAD, slot 0 is code "S1" with condition
                // "$DW.T-CAD".
                OverrideCondition[] overrideConditions = new OverrideCondition[3];
                if (dw.userRights().checkSiteLic(licenseT.customCAD))
                    overrideConditions[0] = new OverrideCondition() { code = "S1", condition = "$DW." + codePrefix.ToString() + "-CAD" };
                if (dw.userRights().checkSiteLic(licenseT.customERP4))
                    overrideConditions[1] = new OverrideCondition() { code = "S2", condition = "$DW." + codePrefix.ToString() + "-ERP" };
                if (dw.userRights().checkSiteLic(licenseT.customBase))
                    overrideConditions[2] = new OverrideCondition() { code = "S3", condition = "$DW." + codePrefix.ToString() + "-BAS" };

                lblPMName.Text = rscMainCaptions.fUpdateTutorials_search;
                int[] idList = _dwClient.Search(_sessionToken, searchT.pmByFieldValue, "TUTDEPLOY", overrideConditions);
                // A null result means the search failed; an empty array just skips the list
                // download.
                if (idList == null)
                    throw cDwMsg.dwException("{0}\n{1}", msgPrefix + rscMainMessages.fUpdateTutorials_requestPM,
                        _dwClient.GetError(_sessionToken));

                pmIdList.AddRange(idList);

                statusBar.Increment(1);
                lblStatus.Text = msgPrefix + rscMainMessages.fUpdateTutorials_status7;
                checkCancel();

                if (pmIdList.Count > 0)
                {
                    using (cUpdateTutorialsDs updateTutorialDs = importUpdateTutorialDs(xmlListT.tutorials, pmIdList, listCode))
                    {
                        if (updateTutorialDs != null && updateTutorialDs.Daten.Count > 0)
                        {
                            // The progress maximum grows by one step per link, which
                            // downloadFileAndCreateLink increments.
                            statusBar.Maximum += updateTutorialDs.Links.Count;

                            lblStatus.Text = msgPrefix + rscMainMessages.fUpdateTutorials_status5;
                            checkCancel();

                            using (cTutorialProcessManualDs tutorialProcessManualDs = new cTutorialProcessManualDs())
                            {
                                // Only rows whose status code is "$DW.T01" are written; the other
                                // rows are skipped here.
                                foreach (SchemaUpdateTutorials.DatenRow datenRow in updateTutorialDs.Daten.Where(dr => dr.Status_code == "$DW.T01"))
                                {
                                    lblPMName.Text = datenRow[updateTutorialDs.Daten.nameColumn].ToString();
                                    int folderId = tutorialProcessManualDs.getFolderId(datenRow.fullPath);
                                    // The folder of the first written row is the one cmdOk_Click
                                    // opens at the end.
                                    if (_primaryPmFolderId == -1)
                                        _primaryPmFolderId = folderId;
                                    // A missing status or type code passes -1 to getPmId.
                                    int statusId = datenRow.IsStatus_codeNull() ? -1 : tutorialProcessManualDs.getStatusId(datenRow);
                                    int pmTypeId = datenRow.IspmType_codeNull() ? -1 : tutorialProcessManualDs.getPmTypeId(datenRow);
                                    int pmId = tutorialProcessManualDs.getPmId(datenRow, folderId, statusId, pmTypeId);
                                    // A row that yields no entry id gets no attributes or links,
                                    // but cancellation is still checked.
                                    if (pmId != -1)
                                    {
                                        SchemaTutorialProcessManual.tPMAttributeRow tPMAttributeRow = null;

                                        foreach (SchemaUpdateTutorials.AttributeRow attributeRow in datenRow.GetAttributeRows())
                                        {
                                            SchemaTutorialProcessManual.tPMAttributeRow tPMAttributeRowNew = tutorialProcessManualDs.setAttr(pmId, attributeRow);
                                            // Remembers the attribute whose type code is
                                            // "$DW.DOCDAT" so it can take the newest file time
                                            // after the links are made.
                                            if ((tPMAttributeRowNew?.tPMAttributeTypeRow?[tutorialProcessManualDs.tPMAttributeType.codeColumn].ToString() ?? "") == "$DW.DOCDAT")
                                                tPMAttributeRow = tPMAttributeRowNew;
                                        }

                                        tutorialProcessManualDs.setPortalProgram(pmId, datenRow);

                                        // Links are taken in sequence order, with a missing
                                        // sequence sorting as 0.
                                        DateTime fileWriteTime = downloadFileAndCreateLink(new sIdOt(pmId, objectT.tutorialNodePM)
                                                                                    , updateTutorialDs.Links.Where(lr => lr.parentId == datenRow.id).OrderBy(lr => lr.IssequenceNull() ? 0 : lr.sequence).ToList()
                                                                                    , targetPath, dynamicPath
                                                                                    , out bool fileUpdated);
                                        if (fileWriteTime > DateTime.MinValue && tPMAttributeRow != null)
                                        {
                                            // The UTC file time is converted to local time before
                                            // it is stored.
                                            tutorialProcessManualDs.setAttr(tPMAttributeRow, fileWriteTime.ToLocalTime());
                                        }

                                        if (fileUpdated && !datenRow.IsnameNull())
                                        {
                                            // Line breaks in the path become backslashes, giving
                                            // lines such as "A\B: name".
                                            _documentsUpdated.Append(datenRow.fullPath.Replace('\n', '\\').Replace("\r", ""));
                                            _documentsUpdated.Append(": ");
                                            _documentsUpdated.AppendLine(datenRow.name);
                                        }
                                    }

                                    checkCancel();
                                }

                                if (updateTutorialDs.Daten.Count > 0)
                                {
                                    // The code list covers all rows of the list, not only the
                                    // written ones, and is passed to cleanup together with the
                                    // prefix; a positive count is added to the summary.
                                    int count = tutorialProcessManualDs.cleanup(codePrefix, cIdList.nameList(updateTutorialDs.Daten.codeColumn, ',', '\0'));
                                    if (count > 0)
                                        _documentsUpdated.AppendFormat(msgPrefix + rscMainMessages.fUpdateTutorials_deletedOutdated, count);
                                }
                            } // close using tutorialProcessManualDs 
                        }
                    } // close using updateTutorialDs
                }

            }
            catch (cDwMsg.cDwNoErrorException) 
            {
                // Cancellation and user aborts pass through unchanged and are not logged as
                // errors.
                throw; 
            }
            catch (FaultException ixe)
            {
                cmdCancel.Visible = false;
                // The fault detail is read two inner exceptions deep (else the fault's own message);
                // the full text goes only to the log, and the user sees a generic message.
                var fault = ixe.CreateMessageFault();
                // The fault detail is read two inner exceptions deep when there is one; otherwise
                // the fault message is logged.
                cDwMsg.writeLine((fault.HasDetail ? fault.GetDetail<ExceptionDetail>().InnerException?.InnerException?.Message : null) ?? ixe.Message);
                throw cDwMsg.dwException("error getting data from tutorial server, see log file");
            }
            catch (Exception ex)
            {
                cmdCancel.Visible = false;
                cDwMsg.writeLine(ex.Message);
                throw;
            }
            finally
            {
                // Clears the entry name shown during the section, on success and on failure alike.
                lblPMName.Text = null;
            }
        }

        /// <summary>
        /// Runs at the start of each OK click so that an earlier cancel does not stop the new run.
        /// </summary>
        void initCancel()
        {
            _cancel = false;
            cmdCancel.Visible = true;
            cmdCancel.Enabled = true;
            Focus();
        }

        /// <summary>
        /// Pumping messages here is what lets Cancel clicks and close requests reach the form
        /// during the download. With stop false it only pumps, and when cancelled it throws the
        /// no-error exception that unwinds to cmdOk_Click.
        /// </summary>
        void checkCancel(bool stop = true)
        {
            Application.DoEvents();
            if (stop && _cancel)
            {
                cDwMsg.writeLine("Download cancelled");
                statusBar.Value = 0;
                lblStatus.Text = rscMainCaptions.fUpdateTutorials_cancelled;
                throw cDwMsg.noErrorException;
            }
        }

        /// <summary>
        /// Only raises the flag; the run stops at its next checkCancel. OnClosing calls this too.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            cmdCancel.Enabled = false;
            Application.DoEvents();
            _cancel = true;
            lblStatus.Text = rscMainCaptions.fUpdateTutorials_cancelPending;
        }

        public static void start(IWin32Window owner)
        {
            // An open instance is raised instead of a second one being built; if raising it
            // throws, a new form is started.
            if (_fUpdateTutorials != null)
            {
                try
                {
                    _fUpdateTutorials.windowOnTop();
                    return;
                }
                catch { }
            }

            // The form gets its own STA thread and message loop, with the caller's UI culture, so
            // it keeps running beside the calling window.
            Thread thr = new Thread(runUpdateForm)
            {
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
                Name = "DW Ressource downloader"
            };
            thr.SetApartmentState(ApartmentState.STA);
            thr.Start();

            void runUpdateForm()
            {
                try
                {
                    // The static field is set on the new thread; a failure there is reported and
                    // clears it, so start can try again.
                    _fUpdateTutorials = new fUpdateTutorials(true);
                    Application.Run(_fUpdateTutorials);
                }
                catch(Exception e)
                {
                    cDwMsg.error(rscMainMessages.fUpdateTutorials_start, e);
                    _fUpdateTutorials = null;
                }
            };
        }
    }
}
