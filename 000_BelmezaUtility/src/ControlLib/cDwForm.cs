using Belmeza.Utility.Basics;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Form-level helper types shared by the framework controls.</summary>
  public static partial class cDwForm {
    /// <summary>
    /// The object a window currently handles (asked from its panels by objectHandledByControl).
    /// </summary>
    public partial class cObjectHandled {
      /// <summary>The main object shown.</summary>
      public sIdOt main { get; set; }

      /// <summary>Sets the main object.</summary>
      public void setMain(int id, objectT ot) {
        main = new sIdOt(id, ot);
      }
    }
  }
}
