/*
 * Three names with implicit values 0 to 2 in declaration order, so reordering renumbers them.
 */
namespace MaterialMotion {

  public enum TextureMotionType {
    scroll,
    scale,
    flipbook
  }
}
