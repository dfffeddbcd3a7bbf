// Stand-in for the carrier billing SDK: no purchase can be made here, so every payment answers "Fail".
using System;
using UnityEngine;

namespace PayBuild {
	public class PayBuildPayManage {
		public static PayBuildPayManage Instance = new PayBuildPayManage();
		// Only a test's own call sets this, to see what the game does with a paid answer.
		public bool AnswerPaidForTest;
		public void Pay(string payCode, Action<string> callBack){
			Debug.Log("Pay " + payCode);
			callBack(AnswerPaidForTest ? "Success" : "Fail");
		}
	}
}
