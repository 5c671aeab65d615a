namespace Belmeza.Utility.ControlLib {
  public partial class fDwForm {
    #region *** Methods ***
    /// <summary>
    /// Validates the controls of the window, so that pending edits are committed (bindings write
    /// their values on Validating). Mono's ContainerControl.Validate does nothing.
    /// </summary>
    public new bool Validate() {
      return ValidateChildren();
    }
    #endregion
  }
}
