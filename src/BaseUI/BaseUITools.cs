/*
 * UI tools class that so far holds only a parameterless constructor.
 */
using UnityEngine;

namespace BaseUI {
	public class BaseUITools {
		
		public BaseUITools () {}
	}
}
