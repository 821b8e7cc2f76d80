namespace GALLERA
{
    using System;

    /// <summary>Small helpers of the company library: Unix time, a debug dump and a ulong parse.</summary>
    public static class Extensions
    {
        /// <summary>Seconds since 1970-01-01 UTC.</summary>
        public static uint ToUnixTime(DateTime time)
        {
            return (uint)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        /// <summary>A readable text of a value for error logs: its JSON, or its ToString when that fails.</summary>
        public static string Dump(object value)
        {
            if (value == null)
                return "null";
            try
            {
                return JsonFx.Json.JsonWriter.Serialize(value);
            }
            catch (Exception)
            {
                return value.ToString();
            }
        }

        public static bool TryParse(string s, out ulong value)
        {
            return ulong.TryParse(s, out value);
        }
    }
}
