namespace Belmeza.Utility.ControlLib {
  public partial class fDwForm {
    #region *** Construction ***
    /// <summary>
    /// Before the first form reads its resources: image lists are read from text (see
    /// cImageListStreamerConverter).
    /// </summary>
    static fDwForm() {
      cImageListStreamerConverter.register();
    }
    #endregion
  }
}
