/*
 * Builds the portal's left panel, with a project panel and a command panel that holds a program
 * panel, all laid out from resources. At runtime the program panel is set up with the Internal
 * program type. Callers read the selected project id, set the command panel's height, or take the
 * program panel out to host it elsewhere.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Belmeza.Basics.ControlLib;
using Belmeza.Utility;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Main.Portal {
  internal class cPanelLeft : cDwPanel
  {
    /// <summary> 
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.Container components = null;
    internal cPortalPanelProject panelProject;
    private cDwPanel1 panelCommand;
    private cPanelProgram panelProgram;

    /// <summary> 
    /// 清理所有正在使用的资源。
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows 窗体设计器生成的代码
    /// <summary> 
    /// 设计器支持所需的方法 - 不要使用代码编辑器修改
    /// 此方法的内容。
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cPanelLeft));
      this.panelProject = new Belmeza.Main.Portal.cPortalPanelProject();
      this.panelCommand = new Belmeza.Utility.ControlLib.cDwPanel1();
      this.panelProgram = new Belmeza.Main.Portal.cPanelProgram();
      this.panelCommand.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelProject
      // 
      resources.ApplyResources(this.panelProject, "panelProject");
      this.panelProject.Name = "panelProject";
      this.panelProject.Tag = "";
      // 
      // panelCommand
      // 
      this.panelCommand.Controls.Add(this.panelProgram);
      resources.ApplyResources(this.panelCommand, "panelCommand");
      this.panelCommand.Name = "panelCommand";
      // 
      // panelProgram
      // 
      resources.ApplyResources(this.panelProgram, "panelProgram");
      this.panelProgram.Name = "panelProgram";
      // 
      // cPanelLeft
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.panelProject);
      this.Controls.Add(this.panelCommand);
      this.Name = "cPanelLeft";
      resources.ApplyResources(this, "$this");
      this.panelCommand.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Write-only; this sizes the command panel, not this control.
    /// </summary>
    internal int topHeight {
      set { panelCommand.Height = value; }
    }
    
    public cPanelLeft()
    {
      InitializeComponent();

      // In the designer the constructor stops here, so the program panel is never initialized.
      if( designTime )
        return;

      panelProgram.init( cPortalProgramDs.programT.Internal );
    }

    public int selectedProjectId {
      get { return panelProject.selectedProjectId; }
    }

    /// <summary>
    /// This detaches the program panel from its current parent (at first the command panel) and
    /// returns it. Parent must be set, so a second call without re-adding it fails.
    /// </summary>
    internal cPanelProgram removePanelProgram() {
      panelProgram.Parent.Controls.Remove( panelProgram );
      return panelProgram;
    }
  }
}
