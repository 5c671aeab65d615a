using Belmeza.Utility.Basics;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Reads and writes the layout values of the framework controls through the user's settings
  /// (dw.dwSetting); without an open database nothing is stored.
  /// </summary>
  internal static partial class cDwLayout {
    /// <summary>The stored value of the name, or null.</summary>
    internal static string get(string name) {
      cDwSetting setting = dw.dwSetting;
      return setting == null ? null : setting.getLayout(name);
    }

    /// <summary>Stores the value of the name.</summary>
    internal static void set(string name, string value) {
      dw.dwSetting?.setLayout(name, value);
    }
  }
}
