using LitJson;

/// <summary>
/// JSON of the lock-step commands (the RPCPackage msg text), through LitJson's mapper: public fields by name,
/// positions as MyVector3 doubles.
/// </summary>
public static class XConvert
{
	public static string ToJson(object obj)
	{
		return JsonMapper.ToJson(obj);
	}

	public static T ToObject<T>(string json)
	{
		return JsonMapper.ToObject<T>(json);
	}
}
