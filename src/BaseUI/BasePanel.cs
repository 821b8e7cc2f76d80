/*
 * UI panel base that adds an injected event dispatcher property to BaseItem.
 */
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace BaseUI {
	public class BasePanel : BaseItem {
		
		public BasePanel () {}
		
		[Inject] public IEventDispatcher dispatcher { get; set; }
	}
}
