namespace Belmeza.Utility.ControlLib {
  /// <summary>How cDwPictureBox sizes its image (Zoom and zoom are the same mode, both spellings are in use).</summary>
  public enum ExtendedSizeModeT {
    /// <summary>Image at its own size, top left.</summary>
    normal = 0,
    /// <summary>Image scaled to fit, keeping its aspect ratio.</summary>
    Zoom = 1,
    /// <summary>Same as Zoom.</summary>
    zoom = Zoom,
    /// <summary>Image stretched to the whole box.</summary>
    expand = 2,
    /// <summary>Image at its own size, centred.</summary>
    center = 3
  }
}
