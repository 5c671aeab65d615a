/*
 * Downloads a compressed news configuration in the background, picks the newest current news
 * entry, and shows its page in a panel whose page buttons launch program actions. A thread started
 * from start waits, fetches the file into the user data folder, and records the newest version, a
 * display count and its address in the BelvaliaNews setting. The low 16 bits of that setting hold
 * the version and the high bits hold the remaining count, which start decrements on each call. The
 * panel reopens the same file through cBelvaLiaNewsDs, navigates to the chosen entry and wires its
 * actions to page elements once the document has loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Main.Portal;

namespace Belmeza.Main.Help {
  internal class cBelvaLiaNews {
    private static readonly double WAIT_BEFORE_LOAD = 10;  // number of minutes
    internal class cBelvaLiaNewsDs : cUpdateTutorialsDs {
      /// <summary>
      /// Row picked by the last getByName or getLatestNews call; the actions property reads it, so
      /// one of those calls must come first.
      /// </summary>
      private SchemaUpdateTutorials.DatenRow _latestNewsRow;
      internal cBelvaLiaNewsDs() {
        // If the file is missing, the dataset stays empty and every lookup below returns false.
        var newsConfigPath = cBelvaLiaNews.newsConfigPath;  // load from the users data
        if (File.Exists(newsConfigPath)) {
          ReadXml(cCompress.unCompressStream(newsConfigPath));
        }
      }
      internal bool getByName(string name, out string url) {
        url = null;
        // This is set even when the row has no News link, so actions still reflect a found row on
        // a false return.
        _latestNewsRow = Daten.FirstOrDefault(dr => dr.name == name);
        if (_latestNewsRow == null) {
          return false;
        } else {
          var linksRow = _latestNewsRow.GetLinksRows().FirstOrDefault(lr => !lr.IskeywordsNull() 
                                                                         && lr.keywords == "News"
                                                                         && !lr.IsurlNull());
          if (linksRow == null) {
            return false;
          } else {
            url = linksRow.url;
            return true;
          }
        }
      }
      internal bool getLatestNews(out int latestVersion, out string url, out int displayCount) {
        _latestNewsRow = null;
        latestVersion = 0;
        url = null;
        // 10 is the fallback count when the chosen row has no count attribute or no row is chosen.
        displayCount = 10;
        foreach (var datenRow in Daten.Where(dr => !dr.IscodeNull())
                                      .Where(dr => isCurrent(dr))) {
          var linksRow = datenRow.GetLinksRows().FirstOrDefault(lr => !lr.IskeywordsNull() 
                                                                   && lr.keywords == "News"
                                                                   && !lr.IsurlNull());
          if (linksRow != null) {
            // A code such as "news_7" gives version 7; a code with no underscore, an underscore at
            // index 0 or a non-numeric suffix is skipped.
            var underscoreIdx = datenRow.code.LastIndexOf('_');
            int version;
            // The comparison is strict and starts from 0, so only positive versions count, and on
            // equal versions the first row found wins.
            if (underscoreIdx > 0 && int.TryParse(datenRow.code.Substring(underscoreIdx + 1), out version) && version > latestVersion) {
              latestVersion = version;
              url = linksRow.url;
              _latestNewsRow = datenRow;
              displayCount = datenRow.GetAttributeRows().FirstOrDefault(ar => !ar.IsattrCodeNull()
                                                                           && ar.attrCode == "$DW.news.dc")?.vInt ?? 10;
            }
          }
        }
        // False means no current row has both a numeric version and a News link, and url stays
        // null.
        return latestVersion != 0;
      }
      /// <summary>
      /// A row is current unless its "$DW.news.t" date is before today or its "$DW.news.f" date is
      /// after today; a missing attribute sets no bound.
      /// </summary>
      internal bool isCurrent(SchemaUpdateTutorials.DatenRow datenRow) {
        var today = DateTime.Today;
        var attributeRow = datenRow.GetAttributeRows().FirstOrDefault(ar => !ar.IsattrCodeNull()
                                                                         && ar.attrCode == "$DW.news.t");
        if (attributeRow != null && attributeRow.vDateTime < today) {
          return false;
        }
        attributeRow = datenRow.GetAttributeRows().FirstOrDefault(ar => !ar.IsattrCodeNull()
                                                                     && ar.attrCode == "$DW.news.f");
        if (attributeRow != null && attributeRow.vDateTime > today) {
          return false;
        }
        return true;
      }
      internal List<cAction> actions {
        get {
          var res = new List<cAction>();
          foreach (var attributeRow in _latestNewsRow.GetAttributeRows().Where(ar => !ar.IsattrCodeNull()
                                                                                  && ar.attrCode == "$DW.news.b"
                                                                                  && !ar.IsvStringNull())) {
            // For example, "btnRun; 12; /x" gives button "btnRun", application 12 and command line
            // "/x"; entries with fewer than two fields or a non-integer id are dropped.
            var strs = attributeRow.vString.Split(';');
            int applicationId;
            if (strs.Length >= 2 && int.TryParse(strs[1].Trim(), out applicationId)) {
              res.Add(new cAction() {
                buttonName = strs[0].Trim(),
                applicationId = applicationId,
                commandLine = strs.Length > 2 ? strs[2].Trim() : null
              });
            }
          }
          return res;
        }
      }
      internal class cAction {
        internal string buttonName;
        internal int applicationId;
        internal string commandLine;
        private HtmlElement _elem = null;
        private HtmlElementEventHandler _click = null;
        /// <summary>
        /// On failure nothing is kept, so free has no handler to remove.
        /// </summary>
        internal void setElem(HtmlElement elem, HtmlElementEventHandler click) {
          try {
            elem.Click += click;
            _click = click;
            _elem = elem;
          } catch {
            _click = null;
            _elem = null;
          }
        }
        internal void free() {
          try {
            if (_elem != null && _click != null) {
              _elem.Click -= _click;
            }
          } catch {
          } finally {
            _elem = null;
            _click = null;
          }
        }
      }
    }

    /// <summary>
    /// Downloader thread; kept so that application exit can interrupt its wait.
    /// </summary>
    private Thread _tBelvaLiaNews;

    private cBelvaLiaNews() {
      // private constructor
    }

    private static string newsConfigPath {
      get {
        // On the machine named "T4" the file goes into the parent of the user data folder instead.
        return Path.Combine(Environment.MachineName == "T4"? Path.GetDirectoryName(Application.UserAppDataPath) : Application.UserAppDataPath, "dw.news.config");
      }
    }

    private void getInfo() {
      _tBelvaLiaNews = new Thread(startGetInfoThread) { CurrentUICulture = Thread.CurrentThread.CurrentUICulture, Name = "BelvaLia.News" };
      _tBelvaLiaNews.Start();
    }

    private void Application_ApplicationExit(object sender, EventArgs e) {
      try {
        // Interrupting ends the ten-minute Sleep with ThreadInterruptedException, which
        // startGetInfoThread swallows.
        _tBelvaLiaNews?.Interrupt();
      } catch {
      }
    }

    private void startGetInfoThread() {
      try {
        // Registered here so the handler exists only once a downloader thread is running.
        Application.ApplicationExit += Application_ApplicationExit;
        Thread.Sleep((int)TimeSpan.FromMinutes(WAIT_BEFORE_LOAD).TotalMilliseconds);
        cDwMsg.writeLine("start loading news configuration file");
        if (File.Exists(newsConfigPath)) {
          // The old file is removed first, so a failed download leaves no stale configuration for
          // the panel.
          cDwFile.tryDelete(newsConfigPath);
        }

        var oldProtocol = ServicePointManager.SecurityProtocol;
        try {
          // SystemDefault is tried first; only a WebException moves on to Tls12, and failing with
          // Tls12 or any other error propagates.
          foreach (var protocol in new[] { SecurityProtocolType.SystemDefault, SecurityProtocolType.Tls12 }) {
            ServicePointManager.SecurityProtocol = protocol;
            try {
              using (var webClient = new WebClient()) {
                 webClient.DownloadFile(dw.dwSetting.s(settingT.newsConfigAddress), newsConfigPath);
              }
              break;
            } catch (WebException) {
              if (ServicePointManager.SecurityProtocol == SecurityProtocolType.Tls12) {
                throw;
              }
              // else try next protocol
            } catch {
              throw;
            }
          }
          cDwMsg.writeLine("end loading news configuration file");
        } finally {
          // The process-wide protocol setting is restored whether or not the download succeeded.
          ServicePointManager.SecurityProtocol = oldProtocol;
        }
        using (var updateNewsDs = new cBelvaLiaNewsDs()) {
          int daysDisplay;
          string url;
          int latestVersion;
          if (updateNewsDs.getLatestNews(out latestVersion, out url, out daysDisplay)
           && (dw.dwSetting.Int(settingT.BelvaliaNews) & 0xFFFF) < latestVersion) {
            // Example: version 5 with count 10 stores 5 | (10 << 16) = 655365, and the URL goes
            // into value 2.
            dw.dwSetting.setValue1and2(settingT.BelvaliaNews, latestVersion | (daysDisplay << 16), url);
          }
        }
      } catch (ThreadInterruptedException) {
        // ignore
      } catch (WebException wex) {
        cDwMsg.writeLine("error loading news configuration file", wex);
      } catch (Exception ex) {
        cDwMsg.writeLine("error determining news", ex);
      }
    }

    internal static string start(out bool forceUnload) {
      forceUnload = false;
      var settingBelvaliaNews = dw.dwSetting.Int(settingT.BelvaliaNews);
      // At or above 999999999 no download starts and nothing is shown; negative settings still
      // start the thread.
      if (settingBelvaliaNews < 999999999) {
        new cBelvaLiaNews().getInfo();
        // Arithmetic shift keeps the sign, so a count written as -1 stays negative.
        int nDaysLeft = settingBelvaliaNews >> 16;
        if (nDaysLeft < 0) {
          return null;
        } else if (nDaysLeft == 0) {
          // Writing -1 into the high bits makes later calls return null until the thread stores a
          // newer version.
          dw.dwSetting[settingT.BelvaliaNews] = ((settingBelvaliaNews & 0xFFFF) | (-1 << 16));
          forceUnload = true;
          return null;
        } else {
          // Example: 655365 has count 10, so 5 | (9 << 16) is stored and the saved URL is
          // returned.
          dw.dwSetting[settingT.BelvaliaNews] = ((settingBelvaliaNews & 0xFFFF) | (--nDaysLeft << 16));
          return dw.dwSetting.getValue2(settingT.BelvaliaNews, null);
        }
      } else {
        return null;
      }
    }
  }

  internal class cPanelBelvaLiaNews : cPanelCenterBase {

    internal const string TAB_PAGE_NAME = "tb_panelBelvaLiaNews";

    /// <summary>
    /// Actions of the entry shown in the browser; their handlers are attached after the page loads
    /// and freed before the next one.
    /// </summary>
    private List<cBelvaLiaNews.cBelvaLiaNewsDs.cAction> _actions;
    /// <summary>
    /// Stored as Uri.AbsoluteUri so it matches e.Url.AbsoluteUri in webBrowser_DocumentCompleted.
    /// </summary>
    private string _primaryUri;

    private IContainer components = null;
    private cDwCheckBox chkDoNotShowAgain;
    private cDwComboBox cboNewsList;
    private cDwButton cmdClose;
    private cDwPanel2 cDwPanel21;
    private Belmeza.Utility.ControlLib.cDwWebBrowser webBrowser;

    public cPanelBelvaLiaNews() {
      InitializeComponent();
      webBrowser.useBlackList = false;
      webBrowser.DocumentCompleted += webBrowser_DocumentCompleted;
      // With a null argument, the fallback page is used when no news entry is found.
      loadNews(null);
    }

    protected override void refresh() {
      base.refresh();
    }

    public override void beforeUnload() {
      webBrowser.clear();
      if (chkDoNotShowAgain.Checked) {
        // Clearing value 2 removes the address that start returns, so nothing is shown later.
        dw.dwSetting.setValue2(settingT.BelvaliaNews, null);
      }
    }

    private void cboNewsList_SelectedIndexChanged(object sender, EventArgs e) {
      var newsName = cboNewsList.SelectedItem?.ToString();
      if (!string.IsNullOrEmpty(newsName)) {
        using (var updateNewsDs = new cBelvaLiaNews.cBelvaLiaNewsDs()) {
          string url;
          if (updateNewsDs.getByName(newsName, out url)) {
            // Read after getByName, which set the row that actions uses.
            _actions = updateNewsDs.actions;
            _primaryUri = new Uri(url).AbsoluteUri;
            webBrowser.Navigate(_primaryUri);
          }
        }
      }
    }

    internal void loadNews(string url) {
      try {
        if (_primaryUri == null) {
          using (var updateNewsDs = new cBelvaLiaNews.cBelvaLiaNewsDs()) {
            int daysDisplay;
            // The out parameter is null when nothing is found, which the second block below relies
            // on.
            if (updateNewsDs.getLatestNews(out _, out _primaryUri, out daysDisplay)) {
              _actions = updateNewsDs.actions;
              _primaryUri = new Uri(_primaryUri).AbsoluteUri;
              webBrowser.Navigate(_primaryUri);
            }
            // Entries are sorted by numeric code suffix, with non-numeric suffixes as -1 and ties
            // broken by code, so the newest one ends up last.
            updateNewsDs.Daten.Where(dr => updateNewsDs.isCurrent(dr)).Where(dr => !dr.IsnameNull() && !dr.IscodeNull())
                                      .OrderBy(dr => int.TryParse(dr.code.Substring(dr.code.LastIndexOf('_') + 1), out int version) ? version : -1).ThenBy(dr => dr.code).ToList()
              .ForEach(dr => cboNewsList.Items.Add(dr.name));
            if (cboNewsList.Items.Count < 2) {
              cboNewsList.Visible = false;
            } else {
              // Selecting the last item raises SelectedIndexChanged, which navigates again to that
              // entry by name.
              cboNewsList.SelectedIndex = cboNewsList.Items.Count - 1;
            }
          }
        }
      } catch (Exception ex) {
        cDwMsg.writeLine("DW.news: error setting actions on " + url, ex);
      }
      try {
        if (_primaryUri == null) {
          // Only reached when no news entry gave an address.
          webBrowser.Navigate(string.IsNullOrEmpty(url) ? "https://www.vendor.example/news-backup-page/" : url);
        }
      } catch (Exception ex) {
        cDwMsg.writeLine("DW.news: error navigating to " + url, ex);
      }
    }

    // The page's buttons are looked up once its document has loaded.
    private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {
      // Handlers from the previous page are removed first, so no element keeps a click handler
      // from an earlier load.
      _actions?.ForEach(a => a.free());
      // Frames and other navigations also raise this event; only the main news page gets buttons
      // wired.
      if (e.Url.AbsoluteUri == _primaryUri) {
        foreach (var action in _actions) {
          var elem = webBrowser.Document.GetElementById(action.buttonName);
          if (elem != null) {
            // The foreach variable is fresh on each pass, so each handler invokes its own action.
            action.setElem(elem, (s1, e1) => elem_Click(action));
          }
        }
      }
    }

    private void elem_Click(cBelvaLiaNews.cBelvaLiaNewsDs.cAction action) {
      try {
        // Errors are logged here because this runs inside a browser click event.
        cPanelProgram.programAction(this, action.applicationId, action.commandLine);
      } catch (Exception ex) {
        cDwMsg.writeLine("Cannot execute action on " + action.buttonName, ex);
      }
    }

    private void cmdClose_Click(object sender, EventArgs e) {
      close();
    }

    protected override void Dispose(bool disposing) {
      // Handlers are detached before the browser is disposed so the page keeps no reference to
      // this panel.
      _actions?.ForEach(a => a.free());
      _actions = null;
      if (webBrowser != null) {
        webBrowser.DocumentCompleted -= webBrowser_DocumentCompleted;
      }
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelBelvaLiaNews));
      this.chkDoNotShowAgain = new cDwCheckBox();
      this.cboNewsList = new cDwComboBox();
      this.cmdClose = new cDwButton();
      this.cDwPanel21 = new cDwPanel2();
      this.webBrowser = new Belmeza.Utility.ControlLib.cDwWebBrowser();
      this.cDwPanel21.SuspendLayout();
      this.SuspendLayout();
      // 
      // chkDoNotShowAgain
      // 
      resources.ApplyResources(this.chkDoNotShowAgain, "chkDoNotShowAgain");
      this.chkDoNotShowAgain.Name = "chkDoNotShowAgain";
      this.chkDoNotShowAgain.NullableCheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkDoNotShowAgain.UseVisualStyleBackColor = true;
      // 
      // cboNewsList
      // 
      resources.ApplyResources(this.cboNewsList, "cboNewsList");
      this.cboNewsList.BackColor = System.Drawing.SystemColors.Window;
      this.cboNewsList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboNewsList.enabled = true;
      this.cboNewsList.FormattingEnabled = true;
      this.cboNewsList.Name = "cboNewsList";
      this.cboNewsList.Value = -1;
      this.cboNewsList.SelectedIndexChanged += new System.EventHandler(this.cboNewsList_SelectedIndexChanged);
      // 
      // cmdClose
      // 
      resources.ApplyResources(this.cmdClose, "cmdClose");
      this.cmdClose.Name = "cmdClose";
      this.cmdClose.UseVisualStyleBackColor = true;
      this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
      // 
      // cDwPanel21
      // 
      this.cDwPanel21.Controls.Add(this.cboNewsList);
      this.cDwPanel21.Controls.Add(this.cmdClose);
      this.cDwPanel21.Controls.Add(this.chkDoNotShowAgain);
      resources.ApplyResources(this.cDwPanel21, "cDwPanel21");
      this.cDwPanel21.Name = "cDwPanel21";
      // 
      // webBrowser
      // 
      resources.ApplyResources(this.webBrowser, "webBrowser");
      this.webBrowser.Name = "webBrowser";
      this.webBrowser.ScriptErrorsSuppressed = true;
      // 
      // cPanelBelvaLiaNews
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.webBrowser);
      this.Controls.Add(this.cDwPanel21);
      this.Name = "cPanelBelvaLiaNews";
      this.cDwPanel21.ResumeLayout(false);
      this.cDwPanel21.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    // used in cPanelBelvaLiaNews
    internal static void br(string path, HtmlElement elem0) {
      // Each element adds its name and tag name to the path, and the recursion walks its All
      // collection with a backslash appended.
      var friendlyPath = path + elem0.Name + "_" + elem0.TagName;
      foreach (HtmlElement elem in elem0.All) {
        br(friendlyPath + "\\", elem);
      }
    }
  }
}
