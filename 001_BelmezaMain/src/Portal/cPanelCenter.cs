/*
 * Hosts a top strip of program panels above a main panel, and forwards initialisation and tab
 * requests to them. The top strip starts with two side-by-side program panels. Once
 * addPanelProgram inserts a third, system panel, the strip splits into thirds. The columns are
 * recomputed whenever this control resizes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Main.Portal
{
  internal class cPanelCenter : cDwPanel
  {
    private System.ComponentModel.Container components = null;

    cPanelProgram panelProgram;
    cPanelProgram panelTemplate;

    internal cPanelMain panelMain;

    private cDwPanel2 panelProgramAndTemplate;

    /// <summary>
    /// Null means the two-column layout; addPanelProgram sets it and switches to three columns.
    /// </summary>
    cPanelProgram _panelSystemProgram = null;

    public cPanelCenter()
    {
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelCenter));
      this.panelProgramAndTemplate = new cDwPanel2();
      this.panelTemplate = new cPanelProgram();
      this.panelProgram = new cPanelProgram();
      this.panelMain = new cPanelMain();
      this.panelProgramAndTemplate.SuspendLayout();
      this.SuspendLayout();
      //
      // panelProgramAndTemplate
      //
      this.panelProgramAndTemplate.Controls.Add(this.panelTemplate);
      this.panelProgramAndTemplate.Controls.Add(this.panelProgram);
      resources.ApplyResources(this.panelProgramAndTemplate, "panelProgramAndTemplate");
      this.panelProgramAndTemplate.Name = "panelProgramAndTemplate";
      //
      // panelTemplate
      //
      resources.ApplyResources(this.panelTemplate, "panelTemplate");
      this.panelTemplate.BackColor = Color.Silver;
      this.panelTemplate.Name = "panelTemplate";
      //
      // panelProgram
      //
      resources.ApplyResources(this.panelProgram, "panelProgram");
      this.panelProgram.BackColor = Color.Silver;
      this.panelProgram.Name = "panelProgram";
      //
      // panelMain
      //
      this.panelMain.AllowDrop = true;
      this.panelMain.backColor = SystemColors.Control;
      resources.ApplyResources(this.panelMain, "panelMain");
      this.panelMain.frameColor = Color.Empty;
      this.panelMain.Name = "panelMain";
      this.panelMain.textColor = SystemColors.ControlDarkDark;
      //
      // cPanelCenter
      //
      this.AutoScaleMode = AutoScaleMode.Inherit;
      this.Controls.Add(this.panelMain);
      this.Controls.Add(this.panelProgramAndTemplate);
      this.Name = "cPanelCenter";
      resources.ApplyResources(this, "$this");
      this.panelProgramAndTemplate.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    internal void addPanelProgram(cPanelProgram panelSystemProgram)
    {

      _panelSystemProgram = panelSystemProgram;
      panelProgramAndTemplate.insertControl(_panelSystemProgram, panelProgram, true);
      // Copies the vertical placement from panelProgram so the inserted panel lines up; its Left
      // and Width come from setPanelProgramAndTemplateSizes.
      _panelSystemProgram.Top = panelProgram.Top;
      _panelSystemProgram.Height = panelProgram.Height;
      _panelSystemProgram.Anchor = panelProgram.Anchor;
      setPanelProgramAndTemplateSizes();
    }

    internal int topHeight
    {
      set
      {
        panelProgramAndTemplate.Height = value;
      }
    }

    internal Control panelTop
    {
      get
      {
        return panelProgramAndTemplate;
      }
    }

    internal void init()
    {
      // The two panels are initialised with different programT values, Application and Template.
      panelProgram.init(cPortalProgramDs.programT.Application);
      panelTemplate.init(cPortalProgramDs.programT.Template);

      panelMain.init();
    }

    /// <summary>
    /// Ändern der Grösse der Komponenten.
    /// </summary>
    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);
      // Skips the column layout until a window handle exists.
      if (this.IsHandleCreated)
      {
        setPanelProgramAndTemplateSizes();
      }
    }

    private void setPanelProgramAndTemplateSizes()
    {
      try
      {
        panelProgramAndTemplate.SuspendLayout();

        if (_panelSystemProgram == null)
        {
          // With Width 801, halfWidth is 400, so the columns start at 0 and 400 and one pixel
          // stays unused on the right.
          int halfWidth = Width / 2;
          panelProgram.Left = 0;
          panelProgram.Width = halfWidth;
          panelTemplate.Width = halfWidth;
          panelTemplate.Left = halfWidth;
        }
        else
        {
          // With Width 800, each column is 266 wide at Left 0, 266 and 532, leaving two pixels on
          // the right.
          int width = Width / 3;

          _panelSystemProgram.Width = width;
          panelProgram.Width = width;
          panelTemplate.Width = width;

          _panelSystemProgram.Left = 0;
          panelProgram.Left = width;
          panelTemplate.Left = 2 * width;
        }
      }
      finally
      {
        // Runs in finally so layout resumes even if a setter throws.
        panelProgramAndTemplate.ResumeLayout();
      }
    }

    /// <summary>
    /// Delegates to panelMain and returns its result unchanged.
    /// </summary>
    internal cPanelCenterBase showTab(string pageName)
    {
      return this.panelMain.showTab(pageName);
    }

  } // class
} // namespace
