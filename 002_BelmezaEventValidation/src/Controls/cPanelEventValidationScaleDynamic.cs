using System.ComponentModel;

using Belmeza.Utility;
using Belmeza.Utility.ControlLib;



namespace Belmeza.Event.Validation.Controls
{
    /// <summary>
    /// Panel für Ereignisbewertung sofern sich bei der Größenänderung das Fenster gleichmäßig vergrößert/verkleinert
    /// </summary>
	internal class cPanelEventValidationScaleDynamic : cPanelEventValidation
	{
		/// <summary> 
        /// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


      #region constructor
      /// <summary>
      /// Panel für Ereignisbewertung sofern sich bei der Größenänderung das Fenster gleichmäßig 
      /// vergrößert/verkleinert
      /// </summary>
		public cPanelEventValidationScaleDynamic()
		{
            // Layout properties come from this class's resources under "$this", and AutoScaleMode
            // Font rescales them to the current font.
            InitializeComponent();
		}
      #endregion constructor


      /// <summary> 
      /// Verwendete Ressourcen bereinigen.
      /// </summary>
      /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			// The base Dispose runs even when components is null, so resources owned by the base
			// panel are always released.
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Belmeza.Event.Validation.Controls.cPanelEventValidationScaleDynamic));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "cPanelEventValidationScaleDynamic";
            this.ResumeLayout(false);

        }

      #endregion
   }
}
