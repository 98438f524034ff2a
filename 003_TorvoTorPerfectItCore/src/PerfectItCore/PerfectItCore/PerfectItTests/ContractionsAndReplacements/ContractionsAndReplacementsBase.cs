using System.Collections.Generic;

using TorvoTor.PerfectIt.Core.Configuration;
using TorvoTor.PerfectIt.Core.Wrappers;

namespace TorvoTor.PerfectIt.Core.PerfectItTests.ContractionsAndReplacements {
	public abstract class ContractionsAndReplacementsBase : PerfectItTest {

		public delegate void ProgressUpdateHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);

		#region constructor
		public ContractionsAndReplacementsBase(TestTypes testType) : base(testType) { }
		#endregion constructor

		#region public fields
		#endregion public fields

		#region private fields
		public StyleResults oStyle;
		#endregion private fields

		#region public properties
		#endregion public properties

		#region private properties
		#endregion private properties

		#region public events  
		public event ProgressUpdateHandler OnProgressUpdated;
		#endregion public events

		private Dictionary<string, int> IndexofFindReplace() {
			Dictionary<string, int> result = new Dictionary<string, int>();
			if(oStyle?.FindReplace == null) {
				return result;
			} else {
				for(int loop = 0; loop < oStyle.FindReplace.GetLength(0); loop++) {
					string tempString = oStyle.FindReplace[loop, 0];
					if(tempString == null) {
						continue;
					} else if(result.ContainsKey(tempString)) {
						result[tempString] = loop;
					} else {
						result.Add(tempString, loop);
					}
				}
				return result;
			}
		}
	}
}
