namespace GALLERA
{
    /// <summary>
    /// 序列化时忽略相应的字段/属性
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Field | System.AttributeTargets.Property, Inherited = false)]
    public sealed class NoDumpAttribute : System.Attribute
    {
    }
}
