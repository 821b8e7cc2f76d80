/*
 * Behavior message holding a list of strings and a kind stored as the int _type. JsonFx writes
 * _type under the key "type" and skips the Type wrapper, so only the number is serialized.
 */
namespace Evtarel {
	using System;
	using System.Collections.Generic;
	using JsonFx.Json;

	public class BehaviorMessageForwardUserEvtarel_CS {
		public enum Type {
			NormalText = 1,
			UploadTree = 2,
		}

		List<string> m_msg = null;
		public List<string> msg {
			// The list is created on first read, so msg never returns null, even after null is
			// assigned.
			get { if (null == m_msg) m_msg = new List<string>(); return m_msg; }
			set { m_msg = value; }
		}

		[JsonName("type")] public int _type = 0;
		/// <summary>
		/// Plain casts run both ways, so an int such as 3 reads back as an unnamed Type value
		/// instead of failing.
		/// </summary>
		[JsonIgnore] public Type type { get { return (Type)_type; } set { _type = (int)value; } }
	}
}
