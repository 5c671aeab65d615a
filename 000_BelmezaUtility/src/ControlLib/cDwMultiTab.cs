using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Grouped tab area with three tab strips: tabTop lists the groups, tabCenter shows the pages of
  /// the chosen group, tabBottom the pages that belong to no group (group index -1; hidden while
  /// there are none). A page's content is created on demand the first time it is shown, and
  /// handed to the delete delegate before it is removed.
  /// </summary>
  public partial class cDwMultiTab : cDwPanel {
    #region *** Nested types ***
    /// <summary>Creates the content of a page.</summary>
    public delegate cDwPanel dlgCreateContent(string pageName);
    /// <summary>Called with the content of a page before it is removed.</summary>
    public delegate void dlgDeleteContent(cDwPanel panel);

    /// <summary>Description of one page.</summary>
    public partial class cTabPageHolder {
      public cTabPageHolder(int groupIndex, string pageName, string caption, dlgCreateContent create, dlgDeleteContent delete) {
        this.groupIndex = groupIndex;
        this.pageName = pageName;
        this.caption = caption;
        this.create = create;
        this.delete = delete;
      }

      public int groupIndex { get; }
      public string pageName { get; }
      public string caption { get; }
      public dlgCreateContent create { get; }
      public dlgDeleteContent delete { get; }
      /// <summary>The tab page of the holder.</summary>
      public cDwTabPage page { get; internal set; }
      /// <summary>The created content, null until the page was shown.</summary>
      public cDwPanel content { get; internal set; }
    }
    #endregion

    #region *** Fields ***
    /// <summary>Strip of the group captions.</summary>
    public cDwTabControl tabTop;
    /// <summary>Pages of the chosen group.</summary>
    public cDwTabControl tabCenter;
    /// <summary>Pages without a group.</summary>
    public cDwTabControl tabBottom;

    private readonly List<cTabPageHolder> _holders = new List<cTabPageHolder>();
    private string[] _groupCaptions = new string[0];
    private Color _textColor = Color.Empty;
    private bool _filling;
    #endregion

    #region *** Construction ***
    public cDwMultiTab() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.tabCenter = new cDwTabControl();
      this.tabBottom = new cDwTabControl();
      this.tabTop = new cDwTabControl();
      this.SuspendLayout();
      // 
      // tabCenter
      // 
      this.tabCenter.Dock = DockStyle.Fill;
      this.tabCenter.Name = "tabCenter";
      this.tabCenter.SelectedIndexChanged += new EventHandler(this.tab_SelectedIndexChanged);
      // 
      // tabBottom
      // 
      this.tabBottom.Dock = DockStyle.Bottom;
      this.tabBottom.Height = 200;
      this.tabBottom.Name = "tabBottom";
      this.tabBottom.Visible = false;
      this.tabBottom.SelectedIndexChanged += new EventHandler(this.tab_SelectedIndexChanged);
      // 
      // tabTop
      // 
      this.tabTop.Dock = DockStyle.Top;
      this.tabTop.Height = 24;
      this.tabTop.Name = "tabTop";
      this.tabTop.SelectedIndexChanged += new EventHandler(this.tabTop_SelectedIndexChanged);
      // 
      // cDwMultiTab
      // 
      this.Controls.Add(this.tabCenter);
      this.Controls.Add(this.tabBottom);
      this.Controls.Add(this.tabTop);
      this.Name = "cDwMultiTab";
      this.ResumeLayout(false);
    }
    #endregion

    #region *** Properties ***
    /// <summary>Background of the area.</summary>
    public Color backColor {
      get { return BackColor; }
      set { BackColor = value; }
    }

    /// <summary>Header background of the three strips.</summary>
    public Color frameColor {
      get { return tabTop.frameColor; }
      set {
        tabTop.frameColor = value;
        tabCenter.frameColor = value;
        tabBottom.frameColor = value;
      }
    }

    /// <summary>Header text colour of the three strips.</summary>
    public Color textColor {
      get { return _textColor; }
      set {
        _textColor = value;
        tabTop.textColor = value;
        tabCenter.textColor = value;
        tabBottom.textColor = value;
      }
    }

    private string settingKey => "multiTab." + Name;
    #endregion

    #region *** Pages ***
    /// <summary>
    /// Sets the pages: group index n is shown under groupCaptions[n], index -1 in the bottom strip.
    /// </summary>
    public void addPages(List<cTabPageHolder> pages, string[] groupCaptions) {
      _groupCaptions = groupCaptions ?? new string[0];
      foreach(cTabPageHolder h in pages) {
        h.page = new cDwTabPage(h.caption) { Name = h.pageName };
        _holders.Add(h);
      }
      fillGroups();
    }

    /// <summary>Shows the page (creating its content if needed) and returns its content, or null.</summary>
    public cDwPanel showPage(string pageName) {
      cTabPageHolder h = findHolder(pageName);
      if(h == null) {
        return null;
      }
      if(h.groupIndex < 0 || h.groupIndex >= _groupCaptions.Length) {
        tabBottom.SelectedTab = h.page;
      } else {
        foreach(TabPage groupPage in tabTop.TabPages) {
          if((int)groupPage.Tag == h.groupIndex) {
            tabTop.SelectedTab = groupPage;
          }
        }
        tabCenter.SelectedTab = h.page;
      }
      createContent(h);
      return h.content;
    }

    /// <summary>Removes the page; its content goes to the delete delegate, is unloaded and disposed.</summary>
    public void hidePage(string pageName) {
      cTabPageHolder h = findHolder(pageName);
      if(h == null) {
        return;
      }
      _holders.Remove(h);
      if(h.content != null) {
        h.delete?.Invoke(h.content);
        (h.content as cPanelCenterBase)?.unload();
      }
      (h.page.Parent as TabControl)?.TabPages.Remove(h.page);
      h.page.Dispose();
      fillGroups();
    }

    /// <summary>Removes the page that holds content.</summary>
    public void closePage(cDwPanel content) {
      foreach(cTabPageHolder h in _holders) {
        if(h.content == content) {
          hidePage(h.pageName);
          return;
        }
      }
    }

    private cTabPageHolder findHolder(string pageName) {
      return _holders.Find(h => h.pageName == pageName);
    }

    private cTabPageHolder findHolder(TabPage page) {
      return _holders.Find(h => h.page == page);
    }

    /// <summary>Builds the group strip and the bottom strip from the holders.</summary>
    private void fillGroups() {
      _filling = true;
      try {
        int selectedGroup = tabTop.SelectedTab != null ? (int)tabTop.SelectedTab.Tag : -1;
        tabTop.TabPages.Clear();
        tabBottom.TabPages.Clear();
        for(int g = 0; g < _groupCaptions.Length; g++) {
          if(_holders.Exists(h => h.groupIndex == g)) {
            tabTop.TabPages.Add(new cDwTabPage(_groupCaptions[g]) { Name = "group" + g, Tag = g });
          }
        }
        foreach(cTabPageHolder h in _holders) {
          if(h.groupIndex < 0 || h.groupIndex >= _groupCaptions.Length) {
            tabBottom.TabPages.Add(h.page);
          }
        }
        tabBottom.Visible = tabBottom.TabPages.Count > 0;
        foreach(TabPage groupPage in tabTop.TabPages) {
          if((int)groupPage.Tag == selectedGroup) {
            tabTop.SelectedTab = groupPage;
          }
        }
      } finally {
        _filling = false;
      }
      fillCenter();
    }

    /// <summary>Puts the pages of the chosen group into the center strip.</summary>
    private void fillCenter() {
      // The page in front stays in front when it is still in the strip after the refill.
      TabPage selected = tabCenter.SelectedTab;
      _filling = true;
      try {
        tabCenter.TabPages.Clear();
        if(tabTop.SelectedTab != null) {
          int group = (int)tabTop.SelectedTab.Tag;
          foreach(cTabPageHolder h in _holders) {
            if(h.groupIndex == group) {
              tabCenter.TabPages.Add(h.page);
            }
          }
        }
        if(selected != null && tabCenter.TabPages.Contains(selected)) {
          tabCenter.SelectedTab = selected;
        }
      } finally {
        _filling = false;
      }
      createSelectedContent();
    }

    /// <summary>Creates the content of the pages on show, once the area sits on a form.</summary>
    private void createSelectedContent() {
      if(designTime || FindForm() == null) {
        return;
      }
      if(tabCenter.SelectedTab != null) {
        createContent(findHolder(tabCenter.SelectedTab));
      }
      if(tabBottom.SelectedTab != null) {
        createContent(findHolder(tabBottom.SelectedTab));
      }
    }

    /// <summary>Creates the content of the page if not done yet; a shown page runs its init/refresh.</summary>
    private void createContent(cTabPageHolder h) {
      if(h == null) {
        return;
      }
      if(h.content != null || h.create == null) {
        (h.content as cPanelCenterBase)?.checkState();
        return;
      }
      cDwPanel content = h.create(h.pageName);
      if(content == null) {
        return;
      }
      content.Dock = DockStyle.Fill;
      h.content = content;
      h.page.addControl(content);
      (content as cPanelCenterBase)?.checkState();
    }

    private void tabTop_SelectedIndexChanged(object sender, EventArgs e) {
      if(!_filling) {
        fillCenter();
      }
    }

    private void tab_SelectedIndexChanged(object sender, EventArgs e) {
      if(!_filling) {
        createSelectedContent();
      }
    }
    #endregion

    #region *** Settings ***
    /// <summary>Shows the page shown when the area was last closed.</summary>
    public virtual void restoreSettings() {
      string pageName = cDwLayout.get(settingKey);
      if(!string.IsNullOrEmpty(pageName) && findHolder(pageName) != null) {
        showPage(pageName);
      } else {
        createSelectedContent();
      }
    }

    /// <summary>Saves the shown page and lets every created content save its state.</summary>
    public override void formClosing() {
      TabPage page = tabCenter.SelectedTab ?? tabBottom.SelectedTab;
      if(page != null) {
        cDwLayout.set(settingKey, page.Name);
      }
      foreach(cTabPageHolder h in _holders) {
        h.content?.formClosing();
      }
    }
    #endregion

    #region *** Overrides ***
    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);
      createSelectedContent();
    }
    #endregion
  }
}
