/*
 * Groups RPC packages, each a type byte plus a message, under a turn ID. The list getter recreates
 * a null list, so Reset can always clear it.
 */
using System.Collections.Generic;

namespace Cmd
{
	public class RPCPackage
	{
		public byte type;
		public string msg;
	}

	public class TurnPackage
	{
		public int m_iTurnID = 0;
		
		private List<RPCPackage> _RPCPackageList = new List<RPCPackage>();
		public List<RPCPackage> mRPCPackageList {
			get {
				if (null == _RPCPackageList) {
					_RPCPackageList = new List<RPCPackage>();
				}
				return _RPCPackageList;
			}
			set {
				_RPCPackageList = value;
			}
		}
		public void Reset()
		{
			m_iTurnID = 0;
			mRPCPackageList.Clear();
		}
	}
}
