/*
 * Five names with implicit values 0 to 4 in declaration order, so reordering the members renumbers
 * them.
 */
namespace MaterialMotion {
    public enum MotionPropertyType
    {
        Color,
        Vector,
        Float,
        Range,
        TexEnv
    }
}
