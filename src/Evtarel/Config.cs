/*
 * Two enums of constants. Debug_All and Debug_Whj are both 1. Every Version member except
 * Version_Logger has the same value.
 */
namespace Evtarel {
	using System;

	public class Config {
		public enum Debug {
			Debug_All = 1,
			Debug_Whj = 1,
		}

		public enum Version {
			Version_Login = 20150912,
			Version_Game = 20150912,
			Version_Gm = 20150912,
			Version_Gateway = 20150912,
			Version_NameS = 20150912,
			Version_Monitor = 20150912,
			Version_Sdk = 20150912,
			Version_Build = 20150912,
			Version_Logger = 20160626,
		}
	}
}
